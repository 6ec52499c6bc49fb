/*
 * Wraps a TreeNode in an InputBinding kept as the node's annotation, so repeated CreateFromPOS
 * calls share one object.
 */
using ElementBases;
using Runtime;
using ObjectTree;


// InputBinding
namespace App.Input
{
    internal class InputBinding : ElementBase
    {
        internal static InputBinding CreateFromPOS(TreeNode o)
        {
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new InputBinding(o));
            }
            return (InputBinding)o.GetAnnotation();
        }

        /// <summary>
        /// Private: instances come only from CreateFromPOS.
        /// </summary>
        private InputBinding(TreeNode a)
            : base(a)
        {
            StartupController.Initialize();
        }
    }
}
