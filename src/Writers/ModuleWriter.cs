/*
 * Serializes an object tree to a PDF file in two passes. WriteMetadata first walks Id, Info and
 * Root as a visitor, numbering each indirect object when first reached, then writes the header,
 * each numbered object's body through its target's Write, an offset table, the trailer and the
 * startxref footer.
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
using HexData;
using NodeModel;
using PdfIntegers;
using PdfNames;
using PdfNumeric;
using PdfReferences;
using PdfEncodedStreams;
using PdfStrings;
using Tree.Leaves;
using TreeStorage;
using Visitors;

namespace Writers
{
	internal class ModuleWriter : IPdfVisitor, IByteSink, IDisposable
	{
		private readonly Stream stream;

		/// <summary>
		/// Starts at 1 because entry 0 of the cross-reference table is the free-list head written
		/// with generation 65535.
		/// </summary>
		private int nextObjectNumber;

		private readonly Dictionary<ObjectReference, int> objectNumbers;

		/// <summary>
		/// Discovery order of references; bodies and xref offsets follow it, so the n-th offset
		/// belongs to object n, as numbers are handed out in the same order.
		/// </summary>
		private readonly List<ObjectReference> references;

		public ModuleWriter(string path)
		{
			nextObjectNumber = 1;
			stream = new FileStream(path, FileMode.Create);
			objectNumbers = new Dictionary<ObjectReference, int>();
			references = new List<ObjectReference>();
		}

		public void WriteMetadata(TreeDocument document)
		{
			ObjectReference root = ((document.Root != null) ? document.Root.GetOrCreateContext() : null);
			SequenceNode id = document.Id;
			ObjectReference info = ((document.Info != null) ? document.Info.GetOrCreateContext() : null);
			// Visiting order Id, Info, Root sets the numbering: with no references in Id, Info
			// gets 1, the objects it reaches come next, and Root follows.
			if (document.Id != null)
			{
				id.Accept(this);
			}
			if (document.Info != null)
			{
				info.Accept(this);
			}
			if (document.Root != null)
			{
				root.Accept(this);
			}
			byte[] header = Encoding.ASCII.GetBytes("%PDF-1.4\n");
			byte[] objectStart = Encoding.ASCII.GetBytes("\n");
			byte[] objectEnd = Encoding.ASCII.GetBytes("\nendobj\n");
			stream.Write(header, 0, header.Length);
			stream.WriteByte(226);
			stream.WriteByte(227);
			stream.WriteByte(207);
			stream.WriteByte(211);
			stream.WriteByte(13);
			stream.WriteByte(10);
			List<long> offsets = new List<long>();
			long xrefPosition;
			byte[] freeEntry;
			byte[] trailerKeyword;
			int value;
			foreach (ObjectReference item in references)
			{
				// The offset is taken before the "N 0 obj" line, which is where the xref entry
				// must point.
				offsets.Add(stream.Position);
				Encoding encoding = Encoding.ASCII;
				value = objectNumbers[item];
				byte[] objectHeader = encoding.GetBytes(value.ToString() + " 0 obj\n");
				stream.Write(objectHeader, 0, objectHeader.Length);
				stream.Write(objectStart, 0, objectStart.Length);
				item.GetTarget().Write(this);
				stream.Write(objectEnd, 0, objectEnd.Length);
			}
			xrefPosition = stream.Position;
			Encoding xrefEncoding = Encoding.ASCII;
			string text = "xref\n0 ";
			// The count includes entry 0, so three objects give "xref\n0 4".
			value = objectNumbers.Count + 1;
			byte[] xrefHeader = xrefEncoding.GetBytes(text + value.ToString() + "\n");
			stream.Write(xrefHeader, 0, xrefHeader.Length);
			freeEntry = Encoding.ASCII.GetBytes("0000000000 65535 f \n");
			stream.Write(freeEntry, 0, freeEntry.Length);
			foreach (long offset in offsets)
			{
				long position = offset;
				// D10 pads the offset to ten digits, so 15 becomes 0000000015, giving fixed
				// 20-byte entries with generation 0.
				byte[] entry = Encoding.ASCII.GetBytes(position.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
				stream.Write(entry, 0, entry.Length);
			}
			trailerKeyword = Encoding.ASCII.GetBytes("trailer\n");
			stream.Write(trailerKeyword, 0, trailerKeyword.Length);
			ObjectTree.TreeNode trailer = new ObjectTree.TreeNode();
			// Size is the highest object number plus one, since numbers run from 1 without gaps.
			trailer.AddChild(CacheKey.Size, new PdfInteger(objectNumbers.Count + 1));
			if (root != null)
			{
				trailer.AddChild(CacheKey.Root, root);
			}
			if (id != null)
			{
				trailer.AddChild(CacheKey.Id, id);
			}
			if (info != null)
			{
				trailer.AddChild(CacheKey.Info, info);
			}
			trailer.Write(this);
			// startxref points at the "xref" keyword, whose position was captured before the table
			// was written.
			byte[] footer = Encoding.ASCII.GetBytes("\nstartxref\n" + xrefPosition.ToString() + "\n%%EOF\n");
			stream.Write(footer, 0, footer.Length);
			stream.Flush();
		}

		/// <summary>
		/// Looks up the number from the numbering pass; a reference not reached there throws
		/// KeyNotFoundException.
		/// </summary>
		public int WriteBytes(ObjectReference reference)
		{
			return objectNumbers[reference];
		}

		public void WriteByte(byte value)
		{
			stream.WriteByte(value);
		}

		public void Write(ChunkedByteArray data, long offset, long length)
		{
			data.WriteTo(stream, offset, length);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}

		public void Visit(SequenceNode node)
		{
			using IEnumerator<Tree.Core.TreeNode> enumerator = node.GetEnumerator();
			while (enumerator.MoveNext())
			{
				enumerator.Current.Accept(this);
			}
		}

		/// <summary>
		/// Leaf visits do nothing: the numbering pass descends only through sequences, dictionaries
		/// and references.
		/// </summary>
		public void Visit(BooleanNode node)
		{
		}

		public void Visit(ObjectTree.TreeNode node)
		{
			using IEnumerator<CacheKey> enumerator = node.GetKeys().GetEnumerator();
			while (enumerator.MoveNext())
			{
				CacheKey current = enumerator.Current;
				node.GetRequiredChild(current).Accept(this);
			}
		}

		public void Visit(HexString node)
		{
		}

		/// <summary>
		/// The number is assigned before descending into the target, so a cycle leading back here
		/// stops instead of recursing forever, and each object is listed once.
		/// </summary>
		public void Visit(ObjectReference reference)
		{
			if (!objectNumbers.ContainsKey(reference))
			{
				objectNumbers.Add(reference, nextObjectNumber++);
				references.Add(reference);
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

		public void Visit(PdfEncodedStream node)
		{
		}

		public void Dispose()
		{
			Stream output = stream;
			if (output != null)
			{
				output.Dispose();
			}
			GC.SuppressFinalize(this);
		}
	}
}
