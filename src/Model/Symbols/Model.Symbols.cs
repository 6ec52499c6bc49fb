/*
 * Named element for a tree node that always reports itself enabled, with or without a text line.
 */
using StructTreeNodes;

namespace Model.Symbols
{
	internal class NamedSymbol : NamedElement
	{
		public override bool IsEnabled()
		{
			return true;
		}

		internal NamedSymbol(StructTreeNode node, string name, TextLineContent textLine) : base(node, name, textLine)
		{
		}

		public NamedSymbol(StructTreeNode node, string name) : base(node, name)
		{
		}
	}
}
