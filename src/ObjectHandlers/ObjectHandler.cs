/*
 * Callback type that receives a single tree node and returns nothing.
 */
using Tree.Core;

namespace ObjectHandlers
{
	internal delegate void ObjectHandler(TreeNode obj);
}
