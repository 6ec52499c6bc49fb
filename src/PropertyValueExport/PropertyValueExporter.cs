using System.Xml;

namespace PropertyValueExport
{
	/// <summary>
	/// Writes the annotation holder's value, converted to text, as a single attribute.
	/// </summary>
	internal class PropertyValueExporter : j8cCsPOpvIRaODv8y1Q1.XmlExporterBase<lkJNadRlhG4pSVw8iTg.AnnotationHolder>
	{
		public PropertyValueExporter(lkJNadRlhG4pSVw8iTg.AnnotationHolder popupElement) : base(popupElement)
		{
		}

		public override XmlElement ToXmlElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146570847), SharedStateHolder08.Instance);
			string name = ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999611305);
			lkJNadRlhG4pSVw8iTg.AnnotationHolder source = GetSource();
			object rawValue = source?.GetValue();
			// A null source or null value yields a null attribute value; the factory may then
			// return no attribute, and the element stays bare.
			string value = (rawValue == null) ? null : BuilderText.Invoke(ObjectConverter.Invoke(rawValue, ObjectConverter.Instance), BuilderText.Instance);
			XmlAttribute xmlAttribute = dO7Ho1OpujUavCEDYaFy.AttributeFactory.CreateAttribute(document, name, value);
			if (xmlAttribute != null)
			{
				InstanceHolder05.Invoke(ChildNodeAccessor.Invoke(xmlElement, ChildNodeAccessor.Instance), xmlAttribute, InstanceHolder05.Slot1);
			}
			return xmlElement;
		}
	}
}
