/*
 * Holds three thin wrappers over the tree model: one for an encoded stream, one for a dictionary
 * exposed as a plain object, and one for viewer window options. Each factory keeps a single
 * wrapper per node in the node's annotation and creates it only on first use. WindowOptions maps
 * six boolean entries and one name entry onto properties that return null when the entry is
 * absent.
 */
using Editor.ListNumbering;
using Accessibility;
using Html.Table;
using Storage.Stream;
using Dom.Reference;
using Viewer.Window;
using Pdf.XObjects;

namespace Storage.Stream
{
	using Dom.Reference;

	internal class StreamAdapter : App.Streams.StreamNode
	{
		/// <summary>
		/// Unlike the other factories here, this one is public. The cast throws
		/// InvalidCastException if the stream already carries an annotation of a different type.
		/// </summary>
		public static StreamAdapter CreateFromPOS(PdfEncodedStreams.PdfEncodedStream stream)
		{
			if (stream.GetAnnotation() == null)
			{
				stream.SetAnnotation(new StreamAdapter(stream));
			}

			return (StreamAdapter)stream.GetAnnotation();
		}
		private StreamAdapter(PdfEncodedStreams.PdfEncodedStream a)
		{
			// The stream itself, not a separate dictionary, is passed to SetDictionary.
			SetDictionary(a);
		}
	}
}

namespace Dom.Reference
{
	using Viewer.Window;

	internal class ElementReference : App.ObjectModel.ObjectBase
	{
		/// <summary>
		/// Returns the wrapper typed as ObjectBase, so callers see only the base members.
		/// </summary>
		internal static App.ObjectModel.ObjectBase CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new ElementReference(dict));
			}

			return (ElementReference)dict.GetAnnotation();
		}

		private ElementReference(ObjectTree.TreeNode a)
		{
			SetDictionary(a);
		}
	}
}

namespace Viewer.Window
{
	internal class WindowOptions : DictionaryBases.DictionaryBase
	{
		internal static WindowOptions CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new WindowOptions(dict));
			}

			return (WindowOptions)dict.GetAnnotation();
		}

		/// <summary>
		/// Unlike the other CreateDefault methods, the new node gets no Type entry, so every
		/// property starts absent and reads as null.
		/// </summary>
		public static WindowOptions CreateDefault() => CreateFromPOS(new ObjectTree.TreeNode());

		private WindowOptions(ObjectTree.TreeNode a)
		{
			SetDictionary(a);
		}

		public PdfBooleans.PdfBooleanObject HideToolbar
		{
			get
			{
				// A missing entry yields null rather than false, which lets callers tell an unset
				// option from one set to false.
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.HideToolbar);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			// The setter stores the GetDictionary result of the boolean object, while a null value
			// hands null to SetChild.
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.HideToolbar, value?.GetDictionary());
		}

		public PdfBooleans.PdfBooleanObject HideMenubar
		{
			get
			{
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.HideMenubar);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.HideMenubar, value?.GetDictionary());
		}

		public PdfBooleans.PdfBooleanObject HideWindowUI
		{
			get
			{
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.HideWindowUI);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.HideWindowUI, value?.GetDictionary());
		}

		public PdfBooleans.PdfBooleanObject FitWindow
		{
			get
			{
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.FitWindow);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.FitWindow, value?.GetDictionary());
		}

		public PdfBooleans.PdfBooleanObject CenterWindow
		{
			get
			{
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.CenterWindow);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.CenterWindow, value?.GetDictionary());
		}

		public PdfBooleans.PdfBooleanObject DisplayDocTitle
		{
			get
			{
				BooleanNodes.BooleanNode a = GetRootRecord().GetBoolean(App.Caching2.CacheKey.DisplayDocTitle);
				if (a != null)
				{
					return PdfBooleans.PdfBooleanObject.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.DisplayDocTitle, value?.GetDictionary());
		}

		public Naming.NameWrapper NonFullScreenPageMode
		{
			get
			{
				// Unlike the six boolean options, this entry is read as a name and stored through
				// the wrapper's Value.
				PdfNames.PdfName a = GetRootRecord().GetName(App.Caching2.CacheKey.NonFullScreenPageMode);
				if (a != null)
				{
					return Naming.NameWrapper.CreateFromPOS(a);
				}

				return null;
			}
			set => GetRootRecord().SetChild(App.Caching2.CacheKey.NonFullScreenPageMode, value?.Value);
		}
	}
}
