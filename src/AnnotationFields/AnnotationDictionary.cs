using System.Collections.Generic;
using System.Linq;

namespace AnnotationFields {
	/// <summary>
	/// Typed view over an annotation dictionary; each property reads or writes one entry, returning
	/// null when that entry is absent.
	/// </summary>
	internal class AnnotationDictionary : DictionaryBases.DictionaryBase {
		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static AnnotationDictionary CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new AnnotationDictionary(dict)); } return (AnnotationDictionary)(dict.GetAnnotation()); }

		/// <summary>
		/// Private so that instances come only from CreateFromPOS, which keeps one wrapper per node
		/// by storing it as the node's annotation.
		/// </summary>
		private AnnotationDictionary(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
		}

		public RgbArrays.RgbArray Contents {
			get
			{
				NodeModel.SequenceNode d = this.GetRootRecord().GetArray(App.Caching2.CacheKey.Contents); if (d != null) { return RgbArrays.RgbArray.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Contents, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Reads and writes the Widget entry.
		/// </summary>
		public Numbers.NumberNode Widget {
			get
			{
				Tree.Numerics.NumericNode d = this.GetRootRecord().GetNumber(App.Caching2.CacheKey.Widget); if (d != null) { return Numbers.NumberNode.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Widget, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Stored under the S key; a null value is passed straight to SetChild.
		/// </summary>
		public Naming.NameWrapper Subtype {
			get
			{
				PdfNames.PdfName d = this.GetRootRecord().GetName(App.Caching2.CacheKey.S); if (d != null) { return Naming.NameWrapper.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.S, value?.GetDictionary());
			}
		}

		public Arrays.NumberArray Data {
			get
			{
				NodeModel.SequenceNode d = this.GetRootRecord().GetArray(App.Caching2.CacheKey.Data); if (d != null) { return Arrays.NumberArray.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Data, value?.GetDictionary());
			}
		}
	}
}
