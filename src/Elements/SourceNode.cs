/*
 * Wraps a ShapeBase value in a node that always reports itself resolved; the source can be
 * replaced after construction.
 */
using Nodes;
using Elements2;
namespace Elements
{
    class SourceNode : NodeBase {
		private ShapeBase source;

		public SourceNode(ShapeBase source) {
			SetSource(source);
		}

		public ShapeBase GetSource() {
			return source;
		}

		public void SetSource(ShapeBase value) {
			source = value;
		}

		public override bool IsResolved() {
			return true;
		}
	}
}
