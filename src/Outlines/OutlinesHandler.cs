using wDYFHb75Vsg4HxyReAZ;

namespace Outlines
{
  /// <summary> 
  /// Delegate for fix that add outlines to document 
  /// </summary> 
  /// <param> 
  /// <name>outlines</name> 
  /// <value>Outlines got from parsing document</value> 
  /// </param> 
  internal delegate void OutlinesHandler(OutlineTree outlines);
}
