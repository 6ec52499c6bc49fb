/*
 * A visitor with one Visit overload for each of eleven PDF node types; overload resolution picks
 * one by the argument's compile-time type.
 */
namespace Visitors
{
	internal interface IPdfVisitor
	{
		void Visit(NodeModel.SequenceNode node);

		void Visit(BooleanNodes.BooleanNode node);

		void Visit(ObjectTree.TreeNode node);

		void Visit(HexData.HexString node);

		void Visit(PdfReferences.ObjectReference node);

		void Visit(PdfIntegers.PdfInteger node);

		void Visit(PdfStrings.PdfString node);

		void Visit(PdfNames.PdfName node);

		void Visit(Tree.Leaves.BinaryLeaf node);

		void Visit(PdfNumeric.PdfReal node);

		void Visit(PdfEncodedStreams.PdfEncodedStream node);
	}
}
