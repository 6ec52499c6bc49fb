/*
 * Callback type that receives a sequence node and an integer index, and returns nothing.
 */
namespace ArrayHandlers
{
	internal delegate void ListChangeListener(NodeModel.SequenceNode array, int index);
}
