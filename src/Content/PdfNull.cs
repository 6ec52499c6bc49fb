/*
 * Represents the PDF null object, which carries no value and is written as the keyword null.
 * Clones and copies are new, independent instances.
 */
namespace Content {
    /// <summary>
    /// The null object.
    /// </summary>
    class PdfNull : PdfCore.IElement {
        /// <summary>
        /// ASCII bytes of the null keyword, filled in by the constructor below.
        /// </summary>
        private readonly byte[] nullBytes;

        public override bool IsNull() {
            return true;
        }

        public override bool IsArray() {
            return false;
        }

        public override bool IsDictionary() {
            return false;
        }

        /// <summary>
        /// Like booleans, a null object is marked direct when dirtied.
        /// </summary>
        protected internal override void MarkDirty() {
            this.SetDirect(true);
        }

        public override PdfCore.IElement Clone() {
            return new PdfNull();
        }

        public override PdfCore.IElement Copy() {
            return new PdfNull();
        }

        /// <summary>
        /// Writes a PDF object.
        /// </summary>
        /// <param name="outputStream">The stream to write to.</param>
        public override void Write(PdfIO.PdfOutputStream outputStream) {
            outputStream.Write(this.nullBytes, 0, this.nullBytes.Length);
        }

        public override void Accept(PdfVisitors.IPdfVisitor visitor) {
            visitor.Visit(this);
        }

        public PdfNull() {
            this.nullBytes = new byte[] { (byte)'n', (byte)'u', (byte)'l', (byte)'l' };
        }
    }
}
