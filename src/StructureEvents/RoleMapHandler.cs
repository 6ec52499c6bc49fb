using R0Mnh7JIFQ35TWBHBNi;

namespace StructureEvents
{
  /// <summary> 
  /// Delegate for fix that add a RoleMap to an existing document 
  /// </summary> 
  /// <param> 
  /// <name>roleMap</name> 
  /// <value>RoleMap parsed from the document</value> 
  /// </param> 
  internal delegate void RoleMapHandler(
          ReferenceRoot roleMap);
}
