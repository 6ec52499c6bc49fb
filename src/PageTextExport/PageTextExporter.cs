/*
 * Writes the Unicode text of the marked content that the source refers to as the text of one
 * element. The text is found by opening the source's document, taking the page at the source's
 * page index, and searching that page's owner for the source's ID. Anything missing along that
 * chain, or any exception, leaves the element without text.
 */
using System;
using System.Xml;

namespace PageTextExport
{
	internal class PageTextExporter : TypedXmlWriting.XmlExporterBase<MarkedContentRefs.MarkedContentRef>
	{
		public PageTextExporter(MarkedContentRefs.MarkedContentRef popup) : base(popup)
		{
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799098620), SharedStateHolder08.Instance);
			string text = GetMarkedContentText();
			if (text != null && !InstanceHolder38.Invoke(text, InstanceHolder38.Slot4))
			{
				SharedStateHolder96.Invoke(xmlElement, InstanceHolder53.Invoke(document, text, InstanceHolder53.Slot1), SharedStateHolder96.Instance);
			}
			return xmlElement;
		}

		private string GetMarkedContentText()
		{
			string result;
			try
			{
				int? num = Source()?.Page?.Index;
				if (num == null)
				{
					result = null;
				}
				else
				{
					// The page document is disposed once the text has been read, so only the
					// string leaves this block.
					using (PdfReport.PageDocument documentSnapshot = new PdfReport.PageDocument(Source().Document))
					{
						ParentTrees.ConstraintHost pageSnapshot = documentSnapshot.Pages[num.Value].GetOwner();
						MarkedContentModel.IMarkedContent tagSnapshot;
						if (pageSnapshot == null)
						{
							tagSnapshot = null;
						}
						else
						{
							MarkedContentModel.IMarkedContent elementWithId = pageSnapshot.FindMarkedContent(Source().ID);
							tagSnapshot = elementWithId;
						}
						MarkedContentModel.IMarkedContent tag = tagSnapshot;
						result = ((tag != null) ? tag.UnicodeText : null);
					}
				}
			}
			catch (Exception)
			{
				// Any failure during the lookup is reported as no text instead of propagating out
				// of BuildElement.
				result = null;
			}
			return result;
		}
	}
}
