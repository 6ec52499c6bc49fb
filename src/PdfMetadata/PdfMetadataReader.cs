/*
 * Reads document metadata that can live in two places: the XMP packet and the Info dictionary, or
 * for IDs the trailer ID array. Each public reader fetches both candidates and passes them to
 * PickNewer or PickNewerDate. Those helpers compare the two modification dates to decide which
 * source wins, and the other source fills in when the winner is null. Every XMP read parses the
 * metadata bytes again from scratch. Parse or query failures are swallowed and come back as null,
 * so a bad XMP packet simply makes the Info value win.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace PdfMetadata
{
  internal class PdfMetadataReader
  {
    /// <summary>
    /// Byte count a trailer ID must have to be formatted as a Guid; the constructor sets it to 16,
    /// the size that the Guid(byte[]) constructor requires.
    /// </summary>
    private readonly int guidLength;

    public static string ReadAuthor(DocumentAccess.IDocumentAccess document)
    {
      return PdfMetadataReader.PickNewer(document, PdfMetadataReader.ReadXmpAuthors(document), document.Info?.Author);
    }

    public static string ReadSubject(DocumentAccess.IDocumentAccess document)
    {
      return PdfMetadataReader.PickNewer(document, PdfMetadataReader.ReadXmpSubject(document), document.Info?.Subject);
    }

    public static string ReadKeywords(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpValue(document, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975938904));
      return PdfMetadataReader.PickNewer(document, xmpValue, document.Info?.Keywords);
    }

    public static string ReadCreator(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpValue(document, ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358955359));
      return PdfMetadataReader.PickNewer(document, xmpValue, document.Info?.Creator);
    }

    public static string ReadProducer(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpValue(document, ResourceKeyProvider.StringLookup.GetMessage(1858944183 ^ 1858963251));
      return PdfMetadataReader.PickNewer(document, xmpValue, document.Info?.Producer);
    }

    public string ReadPermanentId(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpValue(document, ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424734242));
      // The trailer's first ID element is the fallback when the XMP value is absent or loses.
      return PdfMetadataReader.PickNewer(document, xmpValue, this.ReadTrailerPermanentId(document));
    }

    public string ReadChangingId(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpValue(document, ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413895100));
      // Same as ReadPermanentId, but the fallback is the trailer's second ID element.
      return PdfMetadataReader.PickNewer(document, xmpValue, this.ReadTrailerChangingId(document));
    }

    public static DateTimeOffset? ReadCreationDate(DocumentAccess.IDocumentAccess document)
    {
      return PdfMetadataReader.PickNewerDate(document, PdfMetadataReader.ReadXmpDate(document, ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695717495)), document.Info?.CreationDate);
    }

    public static DateTimeOffset? ReadModificationDate(DocumentAccess.IDocumentAccess document)
    {
      // The XMP date here is the same modify date that PickNewerDate compares against, so this is
      // the plain newer-of-two rule applied to the dates themselves.
      return PdfMetadataReader.PickNewerDate(document, PdfMetadataReader.ReadXmpModifyDate(document), document.Info?.GetModificationDate());
    }

    public static string ReadTitle(DocumentAccess.IDocumentAccess document)
    {
      string xmpValue = PdfMetadataReader.ReadXmpTitle(document);
      return PdfMetadataReader.PickNewer(document, xmpValue, document.Info?.Title);
    }

    /// <summary>
    /// A missing Info dictionary or XMP date counts as MinValue. When the helper comparison of the
    /// XMP date against the Info date holds, the XMP value is preferred; otherwise the Info value
    /// is. For example, with no XMP packet, xmpDate is MinValue and xmpValue is null, so either
    /// branch returns the Info value.
    /// </summary>
    private static string PickNewer(
      DocumentAccess.IDocumentAccess document,
      string xmpValue,
      string infoValue)
    {
      DateTimeOffset infoDate = document.Info?.GetModificationDate() ?? DateTimeOffset.MinValue;
      DateTimeOffset xmpDate = PdfMetadataReader.ReadXmpModifyDate(document) ?? DateTimeOffset.MinValue;
      if (SingletonHolder117.Invoke(xmpDate, infoDate, SingletonHolder117.Instance))
        return xmpValue ?? infoValue;
      return infoValue ?? xmpValue;
    }

    /// <summary>
    /// Same selection rule as PickNewer, applied to nullable dates, so the modify date is read
    /// again for each call.
    /// </summary>
    private static DateTimeOffset? PickNewerDate(
      DocumentAccess.IDocumentAccess document,
      DateTimeOffset? xmpValue,
      DateTimeOffset? infoValue)
    {
      DateTimeOffset infoDate = document.Info?.GetModificationDate() ?? DateTimeOffset.MinValue;
      DateTimeOffset xmpDate = PdfMetadataReader.ReadXmpModifyDate(document) ?? DateTimeOffset.MinValue;
      if (SingletonHolder117.Invoke(xmpDate, infoDate, SingletonHolder117.Instance))
        return xmpValue ?? infoValue;
      return infoValue ?? xmpValue;
    }

    private string ReadTrailerPermanentId(DocumentAccess.IDocumentAccess document)
    {
      // Each null-conditional step makes a missing page root, document or ID array give null
      // instead of throwing.
      NodeModel.SequenceNode ids = document.GetPageRoot()?.GetDocument()?.Id;
      // The count check keeps GetChild(0) in range; an empty array gives null.
      if (ids != null && ids.Count > 0)
        return this.FormatId(ids.GetChild(0));
      return null;
    }

    private string ReadTrailerChangingId(DocumentAccess.IDocumentAccess document)
    {
      NodeModel.SequenceNode ids = document.GetPageRoot()?.GetDocument()?.Id;
      // The changing ID needs at least two elements, so a one-element array gives null here while
      // still yielding a permanent ID.
      if (ids != null && ids.Count > 1)
        return this.FormatId(ids.GetChild(1));
      return null;
    }

    private string FormatId(
      Tree.Core.TreeNode node)
    {
      // Only slot nodes carry raw bytes; any other node kind formats to null.
      if (node.IsSlot())
      {
        byte[] bytes = node.AsSlot().GetData();
        // The length check comes first because the Guid constructor throws on any array that is
        // not exactly 16 bytes; other lengths fall through to the byte formatter.
        if (bytes.Length == this.guidLength)
        {
          Guid guid = new Guid(bytes);
          return SharedStateHolder16.Invoke(ref guid, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975937046), SharedStateHolder16.Instance);
        }
        return Formatting.ByteFormatter.Format(bytes);
      }
      return null;
    }

    private static string ReadXmpSubject(DocumentAccess.IDocumentAccess document)
    {
      if (document.Metadata == null)
        return null;
      // Wrapping the metadata bytes in a ByteBuffer happens outside the try, so an exception from
      // GetBytes is not swallowed here.
      Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(document.Metadata.GetBytes());
      XmlDocument xml = new XmlDocument();
      // With no resolver, the XmlDocument does not fetch external resources that the packet refers
      // to.
      xml.XmlResolver = null;
      try
      {
        InstanceHolder35.Invoke(xml, buffer, InstanceHolder35.Slot1);
        XmlNamespaceManager namespaces = PdfMetadataReader.CreateNamespaceManager(xml);
        // The first query is tried before the second; the second is read only when the first finds
        // no node.
        XmlNode first = NodeSelector.Invoke(xml, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902966463), namespaces, NodeSelector.Instance);
        XmlNode second = NodeSelector.Invoke(xml, ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334727980), namespaces, NodeSelector.Instance);
        string text = first != null ? BuilderText.Invoke(first, BuilderText.Instance) : null;
        if (text == null)
          text = second != null ? BuilderText.Invoke(second, BuilderText.Instance) : null;
        return text;
      }
      catch
      {
      }
      return null;
    }

    /// <summary>
    /// Builds the namespace manager on the document's own name table and registers six
    /// prefix/namespace pairs, so the prefixed XPath queries in the subject, author and title
    /// readers can resolve their prefixes.
    /// </summary>
    private static XmlNamespaceManager CreateNamespaceManager(XmlDocument xml)
    {
      XmlNamespaceManager manager = new XmlNamespaceManager(FontHolder.Invoke(xml, FontHolder.Instance));
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049564549), ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118511637), SingletonHolder113.Instance);
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049564259), ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100056073), SingletonHolder113.Instance);
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2006024841), ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983656855), SingletonHolder113.Instance);
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334727704), ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958143894), SingletonHolder113.Instance);
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863501869), ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587866381), SingletonHolder113.Instance);
      SingletonHolder113.Invoke(manager, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851037715), ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268301466), SingletonHolder113.Instance);
      return manager;
    }

    private static string ReadXmpAuthors(DocumentAccess.IDocumentAccess document)
    {
      if (document.Metadata == null)
        return null;
      Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(document.Metadata.GetBytes());
      XmlDocument xml = new XmlDocument();
      xml.XmlResolver = null;
      try
      {
        InstanceHolder35.Invoke(xml, buffer, InstanceHolder35.Slot1);
        XmlNamespaceManager namespaces = PdfMetadataReader.CreateNamespaceManager(xml);
        // Every matching node contributes one entry, in document order, and the entries are
        // combined into one string by the helper on the return line.
        XmlNodeList nodes = NodeListSelector.Invoke(xml, ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610967364), namespaces, NodeListSelector.Instance);
        List<string> authors = new List<string>();
        // The enumerator is walked by hand and disposed in the finally block when it implements
        // IDisposable, the same cleanup a foreach would do.
        IEnumerator enumerator = FilterHolder.Invoke(nodes, FilterHolder.Secondary);
        try
        {
          while (EnumeratorHelper.Invoke(enumerator, EnumeratorHelper.Instance))
          {
            XmlNode node = (XmlNode) SingletonHolder120.Invoke(enumerator, SingletonHolder120.Instance6);
            authors.Add(BuilderText.Invoke(node, BuilderText.Instance));
          }
        }
        finally
        {
          IDisposable disposable = enumerator as IDisposable;
          if (disposable != null)
            DisposeHolder.Invoke(disposable, DisposeHolder.Slot9);
        }
        // A query with no matches gives an empty list, which still goes through the combining
        // helper rather than returning null.
        return SharedStateHolder66.Invoke(ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959714244), authors, SharedStateHolder66.Instance);
      }
      catch
      {
      }
      return null;
    }

    private static DateTimeOffset? ReadXmpModifyDate(
      DocumentAccess.IDocumentAccess document)
    {
      return PdfMetadataReader.ReadXmpDate(document, ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1725959289));
    }

    private static DateTimeOffset? ReadXmpDate(
      DocumentAccess.IDocumentAccess document,
      string name)
    {
      string value = PdfMetadataReader.ReadXmpValue(document, name);
      // Empty, missing or unparseable text gives null, so PickNewer treats that date as MinValue.
      if (!InstanceHolder38.Invoke(value, InstanceHolder38.Slot5) && DateTimeOffset.TryParse(value, InstanceHolder24.Invoke(InstanceHolder24.Slot1), DateTimeStyles.None, out _))
        return SingletonHolder012.Invoke(value, InstanceHolder24.Invoke(InstanceHolder24.Slot1), SingletonHolder012.Instance);
      return null;
    }

    private static string ReadXmpValue(
      DocumentAccess.IDocumentAccess document,
      string name)
    {
      if (document.Metadata == null)
        return null;
      Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(document.Metadata.GetBytes());
      XmlDocument xml = new XmlDocument();
      xml.XmlResolver = null;
      try
      {
        InstanceHolder35.Invoke(xml, buffer, InstanceHolder35.Slot1);
        // This lookup uses the name as given, with no namespace manager, and only the first
        // match's text is returned.
        XmlNodeList nodes = SingletonHolder062.Invoke(xml, name, SingletonHolder062.Instance);
        if (DispatchHolder.Invoke(nodes, DispatchHolder.Slot17) > 0)
          return BuilderText.Invoke(SingletonHolder122.Invoke(nodes, 0, SingletonHolder122.Instance), BuilderText.Instance);
      }
      catch
      {
      }
      return null;
    }

    private static string ReadXmpTitle(DocumentAccess.IDocumentAccess document)
    {
      // The null check wraps everything, unlike the other readers' early return; the result is the
      // same, null when there is no metadata.
      if (document.Metadata != null)
      {
        Buffers.ByteBuffer buffer = new Buffers.ByteBuffer(document.Metadata.GetBytes());
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        try
        {
          InstanceHolder35.Invoke(xml, buffer, InstanceHolder35.Slot1);
          XmlNamespaceManager namespaces = PdfMetadataReader.CreateNamespaceManager(xml);
          // The two queries are tried in order, as in ReadXmpSubject, and the second one only
          // fills in when the first finds nothing.
          XmlNode first = NodeSelector.Invoke(xml, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717719945), namespaces, NodeSelector.Instance);
          XmlNode second = NodeSelector.Invoke(xml, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480794054), namespaces, NodeSelector.Instance);
          string text = first != null ? BuilderText.Invoke(first, BuilderText.Instance) : null;
          if (text == null)
            text = second != null ? BuilderText.Invoke(second, BuilderText.Instance) : null;
          return text;
        }
        catch (Exception)
        {
        }
      }
      return null;
    }

    public PdfMetadataReader()
    {
      Runtime.StartupController.Initialize();
      this.guidLength = 16;
    }
  }
}
