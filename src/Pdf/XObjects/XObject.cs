/*
 * Turns an encoded stream into the XObject subclass named by its Subtype entry. CreateFromPOS
 * compares the entry's symbol with the Image, Form and PS keys and hands the stream to the
 * matching subclass factory; any other symbol raises an exception. The Is methods return false
 * here. The As methods cast this directly and throw InvalidCastException when the runtime type
 * differs.
 */
using Editor.ListNumbering;
using Accessibility;
using Html.Table;
using Storage.Stream;
using Dom.Reference;
using Viewer.Window;
using Pdf.XObjects;

namespace Pdf.XObjects
{
	internal abstract class XObject : App.Streams.StreamNode
	{
		internal static XObject CreateFromPOS(PdfEncodedStreams.PdfEncodedStream stream)
		{
			PdfNames.PdfName a = stream.GetStreamDictionary().GetName(App.Caching2.CacheKey.Subtype);
			if (a.Symbol == App.Caching2.CacheKey.Image)
			{
				return Pdf.XObjects.ImageXObject.CreateFromPOS(stream);
			}

			if (a.Symbol == App.Caching2.CacheKey.Form)
			{
				return Pdf.FormXObjects.FormXObject.CreateFromPOS(stream);
			}

			if (a.Symbol == App.Caching2.CacheKey.PS)
			{
				return Pdf.XObjects.PostScriptXObject.CreateFromPOS(stream);
			}

			string a1 = ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424768194);
			App.Caching2.CacheKey c = a.Symbol;
			string a2;
			// The message text includes the converted symbol, or null when the symbol itself is
			// null.
			if (c == null)
			{
				a2 = null;
			}
			else
			{
				a2 = BuilderText.Convert(c, BuilderText.Default);
			}

			throw new System.Exception(SingletonHolder101.CreateBandTemplate(a1, a2, SingletonHolder101.Instance4));
		}

		public virtual bool IsForm()
			=> false;

		public virtual bool IsImage()
			=> false;

		public virtual bool IsPostScript()
			=> false;

		public Pdf.FormXObjects.FormXObject AsFormXObject()
			=> (Pdf.FormXObjects.FormXObject)this;

		public Pdf.XObjects.ImageXObject AsImageXObject()
			=> (Pdf.XObjects.ImageXObject)this;

		public Pdf.XObjects.PostScriptXObject AsPostScriptXObject()
			=> (Pdf.XObjects.PostScriptXObject)this;

		protected XObject()
		{
		}
	}
}
