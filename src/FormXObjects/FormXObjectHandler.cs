using G6WaPV37tbLHMIGsX9R;

namespace FormXObjects
{
  /// <summary> 
  /// Delegate for fix of a Form XObject 
  /// </summary> 
  /// <param name="formXObject">Form Xobject to fix</param> 
  internal delegate void FormXObjectHandler(
          FormXObject formXObject);
}
