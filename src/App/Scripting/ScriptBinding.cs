/*
 * Creates a ScriptBinding for a TreeNode on the first CreateFromPOS call and stores it as the
 * node's annotation for reuse.
 */
using ElementBases;
using Runtime;
using ObjectTree;


// ScriptBinding
namespace App.Scripting
{
    internal class ScriptBinding : ElementBase
    {
        internal static ScriptBinding CreateFromPOS(TreeNode o)
        {
            // Only a missing annotation triggers construction.
            if (o.GetAnnotation() == null)
            {
                o.SetAnnotation(new ScriptBinding(o));
            }
            return (ScriptBinding)o.GetAnnotation();
        }

        private ScriptBinding(TreeNode a)
            : base(a)
        {
            StartupController.Initialize();
        }
    }
}
