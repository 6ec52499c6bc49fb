/*
 * Turns an outline group into nested elements that mirror its tree. The group becomes a root
 * element. Each node, reached through First/Next sibling links, becomes an element that carries
 * its title in an attribute, with its own children nested recursively. A missing source gives an
 * empty root.
 */
using System.Xml;

namespace OutlineExport
{
	internal class OutlineExporter : XmlWriting.XmlNodeExporterBase<OutlineGroups.OutlineGroup>
	{
		public OutlineExporter(OutlineGroups.OutlineGroup helpLinkSection) : base(helpLinkSection)
		{
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356938946), SharedStateHolder08.Instance);
			if (Source() == null)
			{
				return xmlElement;
			}
			for (OutlineModel.OutlineNode helpLinkItem = Source().First; helpLinkItem != null; helpLinkItem = helpLinkItem.Next)
			{
				XmlElement newChild = CreateNodeElement(document, helpLinkItem);
				SharedStateHolder96.Invoke(xmlElement, newChild, SharedStateHolder96.Instance);
			}
			return xmlElement;
		}

		/// <summary>
		/// Works depth-first. For a node A with children A1 and A2, the A element first gets its
		/// title attribute, then the A1 element, then A2. Each child is filled by the same
		/// recursion before the next sibling is visited.
		/// </summary>
		private XmlElement CreateNodeElement(XmlDocument document, OutlineModel.OutlineNode helpLinkItem)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383119183), SharedStateHolder08.Instance);
			XmlAttribute xmlAttribute = InstanceHolder37.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063757415), InstanceHolder37.Slot1);
			// The title goes in as a text node under the attribute rather than as a direct value.
			SharedStateHolder96.Invoke(xmlAttribute, InstanceHolder53.Invoke(document, helpLinkItem.Title, InstanceHolder53.Slot1), SharedStateHolder96.Instance);
			InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(xmlElement, ChildNodeAccessor.Instance), xmlAttribute, InstanceHolder05.Slot1);
			for (OutlineModel.OutlineNode helpLinkItem2 = helpLinkItem.First; helpLinkItem2 != null; helpLinkItem2 = helpLinkItem2.Next)
			{
				XmlElement newChild = CreateNodeElement(document, helpLinkItem2);
				SharedStateHolder96.Invoke(xmlElement, newChild, SharedStateHolder96.Instance);
			}
			return xmlElement;
		}
	}
}
