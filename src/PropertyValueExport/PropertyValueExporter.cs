/*
 * Builds one element carrying a single attribute whose value is the text form of the object that
 * the source annotation holder references.
 */
using System.Xml;

namespace PropertyValueExport
{
	internal class PropertyValueExporter : TypedXmlWriting.XmlExporterBase<AnnotationHolders.AnnotationHolder>
	{
		public PropertyValueExporter(AnnotationHolders.AnnotationHolder popupElement) : base(popupElement)
		{
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146570847), SharedStateHolder08.Instance);
			string name = ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999611305);
			AnnotationHolders.AnnotationHolder source = Source();
			object rawValue = source?.GetReferencedObject();
			// A null source or a null referenced object gives a null value. Otherwise the object
			// is passed through ObjectConverter and then BuilderText to get its string.
			string value = (rawValue == null) ? null : BuilderText.Invoke(ObjectConverter.Invoke(rawValue, ObjectConverter.Instance), BuilderText.Instance);
			XmlAttribute xmlAttribute = DocumentXml.AttributeFactory.CreateAttribute(document, name, value);
			// A null attribute from the factory leaves the element bare.
			if (xmlAttribute != null)
			{
				InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(xmlElement, ChildNodeAccessor.Instance), xmlAttribute, InstanceHolder05.Slot1);
			}
			return xmlElement;
		}
	}
}
