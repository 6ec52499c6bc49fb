using System.Collections.Generic;
using HfxcRMTYyU9xHyTPxgu;

namespace ShapeSplitting
{
  /// <summary> 
  /// Delegate for fix that splits a text 
  /// </summary> 
  /// <param> 
  /// <name>shape</name> 
  /// <value>The text.</value> 
  /// </param> 
  /// <param> 
  /// <name>splitted</name> 
  /// <value>The splitted pieces.</value> 
  /// </param> 
  internal delegate void ShapeSplitHandler(
          ITextItem shape,
    List<ITextItem> splitted);
}
