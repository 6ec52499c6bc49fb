/*
 * Dictionary-backed element that ShadingBase.CreateFromPOS returns for ShadingType 2, with one
 * instance per node cached as its annotation.
 */
namespace ShapeElements
{
    internal class ShapeNode : ElementBases.ElementBase
    {
        internal static ShapeNode CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new ShapeNode(dict));
            }
            return (ShapeNode)(object)dict.GetAnnotation();
        }

        private ShapeNode(ObjectTree.TreeNode dict)
          : base(dict)
        {
            // ElementBase's constructor has already run Initialize and SetDictionary before this
            // line.
            Runtime.StartupController.Initialize();
        }
    }
}
