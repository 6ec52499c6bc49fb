using System.Collections.Generic;
using System.Linq;

namespace AnnotationFields {
	/// <summary>
	/// Typed view over a box style dictionary (an entry of a page's BoxColorInfo: C colour, W
	/// guideline width, S guideline style, D dash array); each property reads or writes one entry,
	/// returning null when that entry is absent.
	/// </summary>
	internal class BoxStyle : DictionaryBases.DictionaryBase {
		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static BoxStyle CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new BoxStyle(dict)); } return (BoxStyle)(dict.GetAnnotation()); }

		/// <summary>
		/// Private so that instances come only from CreateFromPOS, which keeps one wrapper per node
		/// by storing it as the node's annotation.
		/// </summary>
		private BoxStyle(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
		}

		public RgbArrays.RgbArray Color {
			get
			{
				NodeModel.SequenceNode d = this.GetRootRecord().GetArray(App.Caching2.CacheKey.C); if (d != null) { return RgbArrays.RgbArray.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.C, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Reads and writes the W entry.
		/// </summary>
		public Numbers.NumberNode GuidelineWidth {
			get
			{
				Tree.Numerics.NumericNode d = this.GetRootRecord().GetNumber(App.Caching2.CacheKey.W); if (d != null) { return Numbers.NumberNode.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.W, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Stored under the S key; a null value is passed straight to SetChild.
		/// </summary>
		public Naming.NameWrapper GuidelineStyle {
			get
			{
				PdfNames.PdfName d = this.GetRootRecord().GetName(App.Caching2.CacheKey.S); if (d != null) { return Naming.NameWrapper.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.S, value?.GetDictionary());
			}
		}

		public Arrays.NumberArray DashArray {
			get
			{
				NodeModel.SequenceNode d = this.GetRootRecord().GetArray(App.Caching2.CacheKey.D); if (d != null) { return Arrays.NumberArray.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.D, value?.GetDictionary());
			}
		}
	}
}
