/*
 * Reads fixed-size values from one stream, which the constructors build from a file's bytes, a
 * byte array or a DataSource. Every read goes through BaseStream and advances its position.
 * PushPosition and PopPosition save and restore that position on a stack, so a caller can jump
 * away and come back. The plain reads decode with BitConverter in the machine's byte order, while
 * the BigEndian reads hand their bytes to q7v5ta6eweEFtISak7b.
 */
using System;
using System.Collections.Generic;
using System.IO;
using YmBYV96f8ya2wNYr6B9;
using PdfStreams;
using DataModels;

namespace FontDataReaders
{
	internal class FontDataReader
	{
		/// <summary>
		/// Saved offsets come back last in, first out. For example, push at 10, seek to 200, push
		/// again and seek to 300: two pops then return to 200 and then to 10.
		/// </summary>
		private readonly Stack<long> positions;

		private readonly Stream stream;

		public FontDataReader(Stream stream)
		{
			positions = new Stack<long>();
			this.stream = stream;
		}

		/// <summary>
		/// The file is read whole into memory here, so no file handle stays open.
		/// </summary>
		public FontDataReader(string path)
			: this(File.ReadAllBytes(path))
		{
		}

		public FontDataReader(byte[] data)
			: this(new MemoryStream(data))
		{
		}

		public FontDataReader(DataSource source)
			: this(new DataStream(source))
		{
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Stream BaseStream()
		{
			return stream;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public long GetPosition()
		{
			return BaseStream().Position;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetPosition(long position)
		{
			BaseStream().Position = position;
		}

		public long Length => BaseStream().Length;

		public void PushPosition()
		{
			positions.Push(GetPosition());
		}

		public void PopPosition()
		{
			// Popping with no saved position throws InvalidOperationException from Stack.Pop.
			SetPosition(positions.Pop());
		}

		public int ReadInt32()
		{
			byte[] buffer = new byte[4];
			// The count that Read returns is not checked, here or in the reads below, so any bytes
			// past the end of the stream stay zero in the buffer.
			BaseStream().Read(buffer, 0, 4);
			return BitConverter.ToInt32(buffer, 0);
		}

		public long ReadInt64()
		{
			byte[] buffer = new byte[8];
			BaseStream().Read(buffer, 0, 8);
			return BitConverter.ToInt64(buffer, 0);
		}

		public uint ReadUInt32()
		{
			byte[] buffer = new byte[4];
			BaseStream().Read(buffer, 0, 4);
			return BitConverter.ToUInt32(buffer, 0);
		}

		public short ReadInt16()
		{
			byte[] buffer = new byte[2];
			BaseStream().Read(buffer, 0, 2);
			return BitConverter.ToInt16(buffer, 0);
		}

		public ushort ReadUInt16()
		{
			byte[] buffer = new byte[2];
			BaseStream().Read(buffer, 0, 2);
			return BitConverter.ToUInt16(buffer, 0);
		}

		public uint ReadUInt32BigEndian()
		{
			byte[] array = new byte[4];
			BaseStream().Read(array, 0, 4);
			return q7v5ta6eweEFtISak7b.Rkd8FpNOU8h(array, 0);
		}

		public ulong ReadUInt64BigEndian()
		{
			byte[] array = new byte[8];
			BaseStream().Read(array, 0, 8);
			return q7v5ta6eweEFtISak7b.pcw8FnIN41c(array, 0);
		}

		public ushort ReadUInt16BigEndian()
		{
			byte[] array = new byte[2];
			BaseStream().Read(array, 0, 2);
			return q7v5ta6eweEFtISak7b.Feu8FGnvCYv(array, 0);
		}

		public short ReadInt16BigEndian()
		{
			byte[] array = new byte[2];
			BaseStream().Read(array, 0, 2);
			return q7v5ta6eweEFtISak7b.RLm8FUqcfE4(array, 0);
		}

		public byte ReadByteChecked()
		{
			// Unlike the other reads, this one detects the end of the stream: ReadByte returns -1
			// there, and that becomes an EndOfStreamException.
			int value = BaseStream().ReadByte();
			if (value < 0)
			{
				throw new EndOfStreamException();
			}
			return (byte)value;
		}

		public byte[] ReadBytes(int count)
		{
			// A negative count fails as soon as the array is created.
			byte[] buffer = new byte[count];
			BaseStream().Read(buffer, 0, count);
			return buffer;
		}

		public float ReadSingle()
		{
			byte[] buffer = new byte[4];
			BaseStream().Read(buffer, 0, 4);
			return BitConverter.ToSingle(buffer, 0);
		}

		public char ReadChar()
		{
			byte[] buffer = new byte[2];
			BaseStream().Read(buffer, 0, 2);
			return BitConverter.ToChar(buffer, 0);
		}
	}
}
