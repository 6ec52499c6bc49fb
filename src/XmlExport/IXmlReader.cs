/*
 * Reads an XmlDocument from a stream.
 */
using System.IO;
using System.Xml;

namespace XmlExport
{
	internal interface IXmlReader
	{
		XmlDocument ReadXmlDocument(Stream stream);
	}
}
