/*
 * Models a PDF boolean object that holds a mutable bool and writes it as the bare keyword true or
 * false. Type queries report it as a boolean. Clone and Copy each build a fresh instance with the
 * same value, so copies share no state.
 */
namespace Annotations2 {
    using System.Diagnostics;

    /// <summary> A boolean object. </summary>
    [DebuggerDisplay("({Boolean})")]
    class PdfBoolean : PdfCore.IElement {
        /// <summary>
        /// ASCII bytes of the keyword written when the value is true; each instance builds its own
        /// copy in the constructor.
        /// </summary>
        private readonly byte[] trueBytes;

        private readonly byte[] falseBytes;

        private bool value;

        public PdfBoolean(bool value) {
            this.trueBytes = new byte[] { (byte)'t', (byte)'r', (byte)'u', (byte)'e' };

            this.falseBytes = new byte[] { (byte)'f', (byte)'a', (byte)'l', (byte)'s', (byte)'e' };
            this.SetValue(value);
        }

        public bool GetValue() {
            return this.value;
        }

        public void SetValue(bool value) {
            this.value = value;
        }

        public override bool IsBoolean() {
            return true;
        }

        public override bool IsArray() {
            return false;
        }

        public override bool IsDictionary() {
            return false;
        }

        /// <summary>
        /// A changed boolean is flagged as a direct object, unlike streams, which are always set to
        /// indirect.
        /// </summary>
        protected internal override void MarkDirty() {
            this.SetDirect(true);
        }

        public override PdfCore.IElement Clone() {
            return new PdfBoolean(this.GetValue());
        }

        public override PdfCore.IElement Copy() {
            return new PdfBoolean(this.GetValue());
        }

        /// <summary>
        /// Writes a PDF object.
        /// </summary>
        /// <param name="outputStream">The stream to write to.</param>
        public override void Write(PdfIO.PdfOutputStream outputStream) {
            // The keyword is written with no surrounding whitespace.
            if (this.GetValue()) {
                outputStream.Write(this.trueBytes, 0, this.trueBytes.Length);
            } else {
                outputStream.Write(this.falseBytes, 0, this.falseBytes.Length);
            }
        }

        public override void Accept(PdfVisitors.IPdfVisitor visitor) {
            visitor.Visit(this);
        }

        /// <summary>
        /// Equality is by value only: any argument that is not a PdfBoolean, including null, fails
        /// the type test and yields false.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is PdfBoolean)) {
                return false;
            }
            return this.GetValue() == ((PdfBoolean)obj).GetValue();
        }
    }
}
