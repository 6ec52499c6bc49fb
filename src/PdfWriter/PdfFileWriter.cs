/*
 * Serializes a tree document to a stream as a PDF file in two passes. A visitor pass starts from
 * the trailer entries (info, id, root). It numbers each distinct indirect reference in first-visit
 * order and builds the trailer dictionary. The write pass emits the header, then each object in
 * that order while recording its byte offset, then the cross-reference table, trailer and
 * startxref. The class is also the sink that nodes write themselves into, and it turns references
 * back into numbers through WriteBytes. The passes share fields set per call, so CollectObjects
 * must run before WriteObjects and the table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using App.Caching2;
using BooleanNodes;
using ByteSinks;
using Crypto.Core;
using DocumentAccess;
using DocumentInfos;
using FileHeaders;
using HexData;
using NodeModel;
using ObjectTree;
using PdfDocuments;
using PdfIntegers;
using PdfNames;
using PdfNumeric;
using PdfReferences;
using PdfEncodedStreams;
using PdfStrings;
using Visitors;
using Tree.Leaves;
using TreeStorage;

namespace PdfWriter;

internal class PdfFileWriter : IPdfVisitor, IByteSink
{
    /// <summary>
    /// Gives each collected reference its object number; the ContainsKey check in Visit keeps
    /// numbering to once per reference.
    /// </summary>
    private IDictionary<ObjectReference, int> objectNumbers;

    /// <summary>
    /// References in numbering order: the i-th entry from the start has number i, because both grow
    /// together in Visit.
    /// </summary>
    private LinkedList<ObjectReference> orderedReferences;

    private int nextObjectNumber;

    /// <summary>
    /// Indexed by object number; slot 0 stays unused and stands for the free entry of object 0, so
    /// the length is object count plus one.
    /// </summary>
    private long[] objectOffsets;

    /// <summary>
    /// Position of the xref keyword, printed after startxref.
    /// </summary>
    private long crossReferenceOffset;

    private Stream output;

    private TreeDocument document;

    private TreeNode trailer;

    private readonly DocumentHeader header;

    private static readonly byte[] headerPrefix;

    private static readonly byte[] headerSuffix;

    private static readonly byte[] objectOpening;

    private static readonly byte[] objectClosing;

    private static readonly byte[] crossReferenceOpening;

    private static readonly byte[] fileClosing;

    private static readonly byte[] startCrossReferenceKeyword;

    private static readonly byte[] trailerOpening;

    private static readonly byte[] freeEntry;

    /// <summary>
    /// The fixed parts of the file syntax. The comment after the version holds four bytes above 127,
    /// which marks the file as binary.
    /// </summary>
    static PdfFileWriter()
    {
        headerPrefix = Encoding.ASCII.GetBytes("%PDF-");
        headerSuffix = new byte[] { 13, 10, 37, 226, 227, 207, 211, 13, 10 };
        objectOpening = Encoding.ASCII.GetBytes(" obj\r\n");
        objectClosing = Encoding.ASCII.GetBytes("\r\nendobj\r\n");
        crossReferenceOpening = Encoding.ASCII.GetBytes("xref\r\n");
        // Entry for object 0, the head of the free list, with the maximum generation 65535.
        freeEntry = Encoding.ASCII.GetBytes("0000000000 65535 f\r\n");
        trailerOpening = Encoding.ASCII.GetBytes("trailer\r\n");
        startCrossReferenceKeyword = Encoding.ASCII.GetBytes("\r\nstartxref\r\n");
        fileClosing = Encoding.ASCII.GetBytes("\r\n%%EOF\r\n");
    }

    public PdfFileWriter(DocumentHeader header)
    {
        this.header = header;
    }

    /// <summary>
    /// Nothing reaches the stream before CollectObjects succeeds. Offsets come from
    /// output.Position, so the stream must report a position, and they count from its start. The
    /// stream is flushed but left open.
    /// </summary>
    public void WriteDocument(TreeDocument document, Stream output)
    {
        this.document = document;
        this.output = output;
        CollectObjects();
        WriteHeader();
        WriteObjects();
        crossReferenceOffset = this.output.Position;
        WriteCrossReferenceTable();
        this.output.Flush();
    }

    public void WriteWrappedDocument(PdfDocument document, Stream output)
    {
        WriteDocument(document.GetDocument(), output);
    }

    /// <summary>
    /// If reading the creation date throws, the catch sets it to now even when dates are
    /// suppressed.
    /// </summary>
    public void WriteDocumentWithDates(IDocumentAccess access, Stream output)
    {
        if (access.Info == null)
        {
            access.Info = DocumentInfo.CreateDefault();
        }
        try
        {
            if (!access.Info.CreationDate.HasValue && !header.IsDateSuppressed())
            {
                access.Info.CreationDate = DateTimeOffset.Now;
            }
        }
        catch (Exception)
        {
            access.Info.CreationDate = DateTimeOffset.Now;
        }
        if (!access.Info.GetModificationDate().HasValue && !header.IsDateSuppressed())
        {
            access.Info.SetModificationDate(DateTimeOffset.Now);
        }
        WriteWrappedDocument(access.GetPageRoot(), output);
    }

    /// <summary>
    /// The count printed in the subsection header is objectOffsets.Length, objects plus entry 0,
    /// the same value as the Size entry in the trailer.
    /// </summary>
    private void WriteCrossReferenceTable()
    {
        output.Write(crossReferenceOpening, 0, crossReferenceOpening.Length);
        output.WriteByte(48);
        output.WriteByte(32);
        byte[] countBytes = Encoding.ASCII.GetBytes(objectOffsets.Length.ToString(CultureInfo.InvariantCulture));
        output.Write(countBytes, 0, countBytes.Length);
        output.WriteByte(13);
        output.WriteByte(10);
        output.Write(freeEntry, 0, freeEntry.Length);
        // One entry per object in number order, built from its recorded offset.
        for (int i = 1; i < objectOffsets.Length; i++)
        {
            byte[] entry = Encoding.ASCII.GetBytes(string.Concat(objectOffsets[i].ToString(ResourceKeyProvider.StringLookup.GetMessage(60206), CultureInfo.InvariantCulture), ResourceKeyProvider.StringLookup.GetMessage(60230)));
            output.Write(entry, 0, entry.Length);
        }
        output.Write(trailerOpening, 0, trailerOpening.Length);
        // References inside the trailer are written as numbers through WriteBytes.
        trailer.Write(this);
        output.Write(startCrossReferenceKeyword, 0, startCrossReferenceKeyword.Length);
        byte[] offsetBytes = Encoding.ASCII.GetBytes(crossReferenceOffset.ToString(CultureInfo.InvariantCulture));
        output.Write(offsetBytes, 0, offsetBytes.Length);
        output.Write(fileClosing, 0, fileClosing.Length);
    }

    /// <summary>
    /// Numbers are given again here from 1 in list order, which matches the values stored in
    /// objectNumbers. The generation is always 0.
    /// </summary>
    private void WriteObjects()
    {
        objectOffsets = new long[orderedReferences.Count + 1];
        int num = 1;
        foreach (ObjectReference item in orderedReferences)
        {
            WriteObject(item, num++, 0);
        }
    }

    private void WriteObject(ObjectReference reference, int number, int generation)
    {
        // Taken before the object line, so the table entry points at the object's first byte.
        objectOffsets[number] = output.Position;
        byte[] numberBytes = Encoding.ASCII.GetBytes(number.ToString(CultureInfo.InvariantCulture));
        output.Write(numberBytes, 0, numberBytes.Length);
        output.WriteByte(32);
        byte[] generationBytes = Encoding.ASCII.GetBytes(generation.ToString(CultureInfo.InvariantCulture));
        output.Write(generationBytes, 0, generationBytes.Length);
        output.Write(objectOpening, 0, objectOpening.Length);
        reference.GetTarget().Write(this);
        output.Write(objectClosing, 0, objectClosing.Length);
    }

    private void WriteHeader()
    {
        output.Write(headerPrefix, 0, headerPrefix.Length);
        output.Write(header.Version.GetNameBytes(), 0, header.Version.GetNameBytes().Length);
        output.Write(headerSuffix, 0, headerSuffix.Length);
    }

    /// <summary>
    /// Info is visited first, then id, then root. Example: info with no nested references and a
    /// root pointing to a pages object with one page gives info 1, root 2, pages 3, page 4 and Size
    /// 5.
    /// </summary>
    private void CollectObjects()
    {
        objectNumbers = new Dictionary<ObjectReference, int>();
        orderedReferences = new LinkedList<ObjectReference>();
        nextObjectNumber = 1;
        trailer = new TreeNode();
        ObjectReference infoReference = document.Info?.GetOrCreateContext();
        SequenceNode idNode = document.Id;
        // Throws before any byte is written to the stream.
        if (document.Root == null)
        {
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(60254));
        }
        ObjectReference rootReference = document.Root.GetOrCreateContext();
        if (infoReference != null)
        {
            infoReference.Accept(this);
            trailer.AddChild(CacheKey.Info, infoReference);
        }
        if (idNode != null)
        {
            idNode.Accept(this);
            idNode.Parent = null;
            trailer.AddChild(CacheKey.Id, idNode);
        }
        rootReference.Accept(this);
        trailer.AddChild(CacheKey.Root, rootReference);
        // Computed after all visits, so it counts every reached reference plus entry 0.
        trailer.AddChild(CacheKey.Size, new PdfInteger(orderedReferences.Count + 1));
    }

    /// <summary>
    /// Container visits only search for nested references; leaf visits have nothing to collect.
    /// </summary>
    public void Visit(SequenceNode node)
    {
        for (int count = node.Count, i = 0; i < count; i++)
        {
            node.GetChildNode(i).Accept(this);
        }
    }

    public void Visit(BooleanNode node)
    {
    }

    public void Visit(TreeNode node)
    {
        foreach (CacheKey item in node.GetKeys())
        {
            node.GetRequiredChild(item).Accept(this);
        }
    }

    public void Visit(HexString node)
    {
    }

    /// <summary>
    /// The number is stored before the target is walked. A cycle back to this reference therefore
    /// stops at the ContainsKey check, and an object is numbered before the objects it refers to.
    /// </summary>
    public void Visit(ObjectReference reference)
    {
        if (!objectNumbers.ContainsKey(reference))
        {
            objectNumbers.Add(reference, nextObjectNumber++);
            orderedReferences.AddLast(reference);
            reference.GetTarget().Accept(this);
        }
    }

    public void Visit(PdfInteger node)
    {
    }

    public void Visit(PdfString node)
    {
    }

    public void Visit(PdfName node)
    {
    }

    public void Visit(BinaryLeaf node)
    {
    }

    public void Visit(PdfReal node)
    {
    }

    /// <summary>
    /// Only the stream dictionary is searched; the encoded data is not walked.
    /// </summary>
    public void Visit(PdfEncodedStream node)
    {
        Visit(node.GetStreamDictionary());
    }

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a reference the collection pass never
    /// reached.
    /// </summary>
    public int WriteBytes(ObjectReference reference)
    {
        return objectNumbers[reference];
    }

    public void WriteByte(byte value)
    {
        output.WriteByte(value);
    }

    public void Write(byte[] buffer, int offset, int count)
    {
        output.Write(buffer, offset, count);
    }

    /// <summary>
    /// Chunked data is copied straight to the output for the given range.
    /// </summary>
    public void Write(ChunkedByteArray data, long offset, long count)
    {
        data.WriteTo(output, offset, count);
    }
}
