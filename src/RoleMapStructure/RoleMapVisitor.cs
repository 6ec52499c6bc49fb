using R0Mnh7JIFQ35TWBHBNi;

namespace RoleMapStructure
{
  /// <summary> 
  /// Delegate for fix that replace an existing RoleMap in a document 
  /// </summary> 
  /// <param> 
  /// <name>roleMap</name> 
  /// <value>RoleMap parsed from the document</value> 
  /// </param> 
  internal delegate void RoleMapVisitor(
          ReferenceRoot roleMap);
}
