/*
 * Builds an element for a tagged structure element. The element gets a language attribute and up
 * to one title attribute, whose name depends on the language. It then gets one child element per
 * kid, produced by the writer that ExporterFactory picks for that kid. A null source
 * short-circuits to an element built from a different lookup key, with nothing inside it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Tagging;
using WriterFactories;

namespace ElementExport
{
	internal class ElementExporter : TypedXmlWriting.XmlExporterBase<TaggedElement>
	{
		public ElementExporter(TaggedElement widgetsGroup) : base(widgetsGroup)
		{
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			if (Source() == null)
			{
				return SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626436462), SharedStateHolder08.Instance);
			}
			// The appender holds the element so that List.ForEach can add each title attribute
			// through a bound delegate.
			ElementExporter.AttributeAppender appender = new ElementExporter.AttributeAppender();
			appender.Element = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692644889), SharedStateHolder08.Instance);
			XmlAttribute xmlAttribute = DocumentXml.AttributeFactory.CreateAttribute(document, ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028680164), Source().Lang);
			// AttributeFactory can return null, and a null result is skipped rather than added.
			if (xmlAttribute != null)
			{
				InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(appender.Element, ChildNodeAccessor.Instance), xmlAttribute, InstanceHolder05.Slot1);
			}
			List<XmlAttribute> list = this.CreateTitleAttributes(document);
			list.ForEach(new Action<XmlAttribute>(appender.Append));
			// Kids are written in enumeration order, each by its own writer, so the output order
			// follows the Kids collection.
			using (IEnumerator<StructureKids.StructureKid> enumerator = Source().Kids.GetEnumerator())
			{
				while (EnumeratorHelper.Invoke(enumerator, EnumeratorHelper.Instance))
				{
					StructureKids.StructureKid label = enumerator.Current;
					XmlBuilding.IXmlElementBuilder serializer = ExporterFactory.CreateWriter(label);
					XmlElement newChild = serializer.BuildElement(document);
					SharedStateHolder96.Invoke(appender.Element, newChild, SharedStateHolder96.Instance);
				}
			}
			return appender.Element;
		}

		/// <summary>
		/// Lang is compared with two looked-up strings. The first match selects the primary title
		/// attribute and the second match selects the secondary one. Any other value gives an empty
		/// list, so no title attribute is written.
		/// </summary>
		private List<XmlAttribute> CreateTitleAttributes(XmlDocument document)
		{
			string text = Source().Lang;
			if (StringEquality.Invoke(text, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478534410), StringEquality.Instance))
			{
				return this.CreatePrimaryTitleAttributes(document);
			}
			if (StringEquality.Invoke(text, ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474214886), StringEquality.Instance))
			{
				return this.CreateSecondaryTitleAttributes(document);
			}
			return new List<XmlAttribute>();
		}

		/// <summary>
		/// Differs from CreatePrimaryTitleAttributes only in the lookup key for the attribute name;
		/// both return zero or one attribute.
		/// </summary>
		private List<XmlAttribute> CreateSecondaryTitleAttributes(XmlDocument document)
		{
			List<XmlAttribute> list = new List<XmlAttribute>();
			XmlAttribute item = DocumentXml.AttributeFactory.CreateAttribute(document, ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480954236), Source().Title);
			if (item != null)
			{
				list.Add(item);
			}
			return list;
		}

		private List<XmlAttribute> CreatePrimaryTitleAttributes(XmlDocument document)
		{
			List<XmlAttribute> list = new List<XmlAttribute>();
			XmlAttribute item = DocumentXml.AttributeFactory.CreateAttribute(document, ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744517521), Source().Title);
			if (item != null)
			{
				list.Add(item);
			}
			return list;
		}

		private sealed class AttributeAppender
		{
			internal void Append(XmlAttribute attribute)
			{
				InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(this.Element, ChildNodeAccessor.Instance), attribute, InstanceHolder05.Slot1);
			}

			public XmlElement Element;
		}
	}
}
