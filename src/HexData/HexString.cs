/*
 * Holds a byte string and writes it in hex form: each byte becomes two uppercase hex digits, and
 * the run is framed by bytes 60 and 62 ('<' and '>' in ASCII). Clone and DeepCopy each give the
 * copy its own array.
 */
using ByteSinks;
using Payloads;
using System.Diagnostics;
using System.Text;
using Visitors;

namespace HexData
{
    [DebuggerDisplay("({ASCIIString()})")]
    internal partial class HexString : BlobNode
    {
        private readonly byte[] hexDigits;

        /// <summary>
        /// Keeps the given array itself, not a copy.
        /// </summary>
        public HexString(byte[] bytes)
        {
            // Lookup table indexed by a nibble value from 0 to 15.
            this.hexDigits = Encoding.ASCII.GetBytes("0123456789ABCDEF");
            this.data = bytes;
        }

        public override bool IsMapped() => true;

        public override bool IsRaw() => true;

        public override bool IsEmpty() => true;

        protected internal override void Freeze() => this.SetFrozen(true);

        public override Tree.Core.TreeNode Clone() => new HexString((byte[]) this.data.Clone());

        public override Tree.Core.TreeNode DeepCopy() => new HexString((byte[]) this.data.Clone());

        public override void Write(IByteSink writer)
        {
            writer.WriteByte((byte) 60);
            foreach (byte num in this.data)
            {
                // High nibble first, then low: the byte 0x3A writes '3' then 'A'.
                writer.WriteByte(this.hexDigits[(int) num >> 4]);
                writer.WriteByte(this.hexDigits[(int) num & 15]);
            }
            writer.WriteByte((byte) 62);
        }

        /// <summary>
        /// Decodes the raw bytes, not their hex form; the debugger display uses this.
        /// </summary>
        public string ASCIIString() => Encoding.ASCII.GetString(this.data, 0, this.data.Length);

        public override void Accept(IPdfVisitor visitor) => visitor.Visit(this);
    }
}
