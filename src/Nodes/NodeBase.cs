/*
 * Base node whose kind checks all default to false; each As method casts this same instance to a
 * concrete type and throws InvalidCastException when the node is not of that type.
 */
namespace Nodes
{
    abstract class NodeBase {
		public virtual bool IsResolved() {
			return false;
		}

		public virtual bool IsLiteral() {
			return false;
		}

		public virtual bool IsOperator() {
			return false;
		}

		public Elements.SourceNode AsSourceNode() {
			return (Elements.SourceNode)(object)this;
		}

		public PdfMarkedContent.MarkedContentOperation AsVisitable() {
			return (PdfMarkedContent.MarkedContentOperation)(object)this;
		}

		public TreeItems.ActiveTreeItem AsLiteralNode() {
			return (TreeItems.ActiveTreeItem)(object)this;
		}
	}
}
