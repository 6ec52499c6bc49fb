using App.Caching2;
using DictionaryBases;
using ExplicitDestinations;
using NodeModel;

namespace DestinationDictionaries {
	/// <summary>
	/// Holds one explicit destination under /D; the wrapper is cached on the node's
	/// annotation.
	/// </summary>
	internal class DestinationDictionary : DictionaryBase {
		internal static DestinationDictionary CreateFromPOS(ObjectTree.TreeNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new DestinationDictionary(pos));
			}
			return (DestinationDictionary)(object)pos.GetAnnotation();
		}

		private DestinationDictionary(ObjectTree.TreeNode a) {
			SetDictionary(a);
			GetRootRecord().SetAnnotation(this);
		}

		public static DestinationDictionary Create(ExplicitDestination a) {
			// Fresh node, so the constructor's annotation write succeeds before /D is set.
			return new DestinationDictionary(new ObjectTree.TreeNode()){D = a};
		}

		public ExplicitDestination D {
			get {
				SequenceNode a = GetRootRecord().GetArray(CacheKey.D);
				if (a != null) {
					return ExplicitDestination.CreateFromPOS(a);
				}
				return null;
			}
			set {
				// Assigning null passes a null child, so the entry is cleared rather than written.
				GetDictionary().AsGroup().SetChild(CacheKey.D, value?.GetDictionary());
			}
		}
	}
}
