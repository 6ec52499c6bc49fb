/*
 * Builds an XML element whose children are copies of nodes enumerated from an XML payload that the
 * source holds as bytes. The bytes are parsed into a separate, temporary XmlDocument. Each
 * enumerated node that is not a processing instruction is imported into the target document and
 * attached under the element. A missing source or missing bytes yields the element with no
 * children.
 */
using System;
using System.Collections;
using System.Xml;

namespace ChildNodeExport
{
	internal class ChildNodeExporter : XmlWriting.XmlNodeExporterBase<Metadata.MetadataStart>
	{
		public ChildNodeExporter(Metadata.MetadataStart document) : base(document)
		{
		}

		public override XmlElement BuildElement(XmlDocument document)
		{
			XmlElement xmlElement = SharedStateHolder08.Invoke(document, ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230922812), SharedStateHolder08.Instance);
			if (Source() == null || Source().GetBytes() == null)
			{
				return xmlElement;
			}
			XmlDocument xmlDocument = LoadXmlDocument(Source().GetBytes());
			IEnumerator enumerator = FilterHolder.Invoke(EngineHolder.Invoke(xmlDocument, EngineHolder.Instance), FilterHolder.Secondary);
			try
			{
				while (EnumeratorHelper.Invoke(enumerator, EnumeratorHelper.Instance))
				{
					XmlNode item = (XmlNode)SingletonHolder120.Invoke(enumerator, SingletonHolder120.Instance6);
					if (SingletonHolder104.Invoke(item, SingletonHolder104.Instance) != XmlNodeType.ProcessingInstruction)
					{
						// The node belongs to the temporary document from LoadXmlDocument, so it
						// must be imported into the target document before it can be attached to
						// an element there.
						XmlNode newChild = NodeImporter.Invoke(document, item, true, NodeImporter.Instance);
						SharedStateHolder96.Invoke(xmlElement, newChild, SharedStateHolder96.Instance);
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return xmlElement;
		}

		private static XmlDocument LoadXmlDocument(Crypto.Core.ChunkedByteArray xmlStream)
		{
			XmlDocument result = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the payload are not
			// fetched while the bytes are loaded.
			result.XmlResolver = null;
			using (Buffers.ByteBuffer stream = new Buffers.ByteBuffer(xmlStream))
			{
				InstanceHolder35.Invoke(result, stream, InstanceHolder35.Slot1);
			}
			return result;
		}
	}
}
