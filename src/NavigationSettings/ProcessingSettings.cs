/*
 * Wraps a dictionary node and exposes its Registry, Ordering and Supplement entries as typed
 * properties. Instances come from CreateFromPOS, which stores the new wrapper as the node's
 * annotation, so later calls on the same node return that same wrapper. Each getter reads its
 * entry with a typed lookup and wraps the result, returning null when the entry is absent; each
 * setter stores the value's underlying node, passing null when the value is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NavigationSettings {
	internal class ProcessingSettings : DictionaryBases.DictionaryBase {
		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static ProcessingSettings CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new ProcessingSettings(dict)); } return (ProcessingSettings)(dict.GetAnnotation()); }

		/// <summary>
		/// Private so that wrappers are made only through CreateFromPOS, which keeps one wrapper
		/// per node.
		/// </summary>
		private ProcessingSettings(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
		}

		public App.Text.TextBinding Registry {
			get
			{
				Payloads.BlobNode r = this.GetRootRecord().GetString(App.Caching2.CacheKey.Registry);
				if (r != null) { return App.Text.TextBinding.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Registry, value?.GetDictionary());
			}
		}

		public App.Text.TextBinding Ordering {
			get
			{
				Payloads.BlobNode r = this.GetRootRecord().GetString(App.Caching2.CacheKey.Ordering);
				if (r != null) { return App.Text.TextBinding.CreateFromPOS(r); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Ordering, value?.GetDictionary());
			}
		}

		/// <summary>
		/// Supplement is fetched through GetInteger, which yields a PdfInteger node.
		/// </summary>
		public PdfIntegerNumbers.PdfIntegerNumber Supplement {
			get
			{
				PdfIntegers.PdfInteger d = this.GetRootRecord().GetInteger(App.Caching2.CacheKey.Supplement);
				if (d != null) { return PdfIntegerNumbers.PdfIntegerNumber.CreateFromPOS(d); } return null;
			}
			set {
				this.GetRootRecord().SetChild(App.Caching2.CacheKey.Supplement, value?.GetDictionary());
			}
		}
	}
}
