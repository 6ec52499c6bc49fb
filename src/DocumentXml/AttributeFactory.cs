/*
 * Turns a document model into one XML tree under a PdfAnalyzerXmlExport root, and returns it as an
 * XmlDocument, returns it as a string or writes it to a file. BuildXmlDocument is the shared path
 * for all three. It hands each part of the document to an IXmlElementBuilder and appends that
 * builder's element under the root. CreateAttribute is the helper the builders call to add text
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DocumentAccess;
using InfoXml;
using XmlBuilding;
using ChildNodeExport;
using Metadata;
using PageListExport;
using DocumentNodes;
using WriterFactories;
using OutlineExport;
using OutlineGroups;

namespace DocumentXml
{
	internal static class AttributeFactory
	{
		public static string ToXmlString(IDocumentAccess document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("Parameter must not be null (Parameter 'document')");
			}
			return BuildXmlDocument(document).OuterXml;
		}
		public static void SaveToFile(IDocumentAccess document, string path)
		{
			if (document == null)
			{
				throw new ArgumentNullException("Parameter must not be null (Parameter 'document')");
			}
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("Parameter must not be null (Parameter 'path')");
			}
			BuildXmlDocument(document).Save(path);
		}
		public static XmlDocument BuildXmlDocument(IDocumentAccess document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("Parameter must not be null (Parameter 'document')");
			}
			XmlDocument xmlDocument = new XmlDocument();
			// With whitespace preserved, Save writes the tree as built and adds no indentation.
			xmlDocument.PreserveWhitespace = true;
			XmlDocument xmlDocument2 = xmlDocument;
			XmlElement xmlElement = xmlDocument2.CreateElement("PdfAnalyzerXmlExport");
			// Children appear in this order: info, metadata, one element per structure-tree kid,
			// pages, then outlines.
			AppendInfo(xmlDocument2, xmlElement, document.Info);
			AppendMetadata(xmlDocument2, xmlElement, document.Metadata);
			AppendStructureTree(xmlDocument2, xmlElement, document.GetStructureTree());
			AppendPages(xmlDocument2, xmlElement, document);
			AppendOutlines(xmlDocument2, xmlElement, document.Outlines);
			xmlDocument2.AppendChild(xmlElement);
			return xmlDocument2;
		}
		/// <summary>
		/// Each builder creates its element against the same owner document, so the result can be
		/// appended straight to parent.
		/// </summary>
		private static void AppendBuilderElement(IXmlElementBuilder builder, XmlDocument document, XmlNode parent)
		{
			parent.AppendChild(builder.BuildElement(document));
		}
		private static void AppendInfo(XmlDocument document, XmlNode parent, DocumentInfos.DocumentInfo info)
		{
			AttributeFactory.AppendBuilderElement(new DocumentInfoWriter(info), document, parent);
		}
		private static void AppendMetadata(XmlDocument document, XmlNode parent, MetadataStart metadata)
		{
			AttributeFactory.AppendBuilderElement(new ChildNodeExporter(metadata), document, parent);
		}
		private static void AppendOutlines(XmlDocument document, XmlNode parent, OutlineGroup outlines)
		{
			AttributeFactory.AppendBuilderElement(new OutlineExporter(outlines), document, parent);
		}
		private static void AppendPages(XmlDocument document, XmlNode parent, IDocumentAccess source)
		{
			AttributeFactory.AppendBuilderElement(new PageListExporter(source), document, parent);
		}
		private static void AppendStructureTree(XmlDocument document, XmlNode parent, StructureTrees.DocumentInfo structureTree)
		{
			// A document with no structure tree adds no elements here, and the rest of the export
			// still runs.
			if (structureTree == null)
			{
				return;
			}
			IEnumerator<StructureKid> enumerator = structureTree.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					// ExporterFactory picks the builder by the kid's kind, and each kid's element
					// goes directly under parent, not inside a wrapper element.
					AttributeFactory.AppendBuilderElement(ExporterFactory.CreateWriter(current), document, parent);
				}
			}
			finally
			{
				// The finally block disposes the enumerator even when a builder throws partway
				// through the kids.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
		internal static XmlAttribute CreateAttribute(XmlDocument document, string name, object value)
		{
			// A null or empty name returns null instead of throwing, so callers must check the
			// result before appending it.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			// A null value, or a ToString that returns null, becomes empty text; for example,
			// value 42 gives the text 42 and null gives an empty attribute.
			string text = ((value != null) ? value.ToString() : null);
			if (text == null)
			{
				text = "";
			}
			string text2 = text;
			XmlAttribute xmlAttribute = document.CreateAttribute(name);
			xmlAttribute.AppendChild(document.CreateTextNode(text2));
			return xmlAttribute;
		}
	}
}
