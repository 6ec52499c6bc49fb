/*
 * Contract for building an XmlElement for the given XmlDocument.
 */
using System.Xml;
namespace XmlBuilding
{
    internal interface IXmlElementBuilder
    {
        XmlElement BuildElement(XmlDocument document);
    }
}
