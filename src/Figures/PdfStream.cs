/*
 * Holds a PDF stream: a dictionary plus a body kept in two forms, encoded bytes and decoded bytes.
 * isEncoded records whether the encoded form reflects the latest decoded data. Decoding runs
 * lazily in GetDecodedData, first undoing whole-stream encryption and then applying each filter in
 * dictionary order. Encode runs the filters in reverse, encrypts, stores the result and updates
 * the Length entry. Setting decoded data or filters clears isEncoded and, with autoEncode on,
 * re-encodes at once; Clone and Write also call Encode first. Encryption keys come from the
 * parent's object key, so an encrypted stream needs an indirect parent.
 */
namespace Figures {
    using System;

    /// <summary>
    /// A stream represents a sequence of bytes. It also has a dictionary that defines the stream.
    /// </summary>
    internal class PdfStream : PdfCore.IElement {
        /// <summary>
        /// Written after the dictionary; the trailing newline separates the keyword from the body.
        /// </summary>
        private readonly byte[] streamKeyword;

        /// <summary>
        /// The leading newline separates the body from the closing keyword.
        /// </summary>
        private readonly byte[] endStreamKeyword;

        /// <summary>
        /// Bytes as stored in the file, after filters and any encryption.
        /// </summary>
        private DataModels.DataSource encodedData;

        private readonly PdfDictionaries.PdfDictionary dictionary;

        /// <summary>
        /// Cached plain bytes; null means not yet decoded or decoding failed, so GetDecodedData
        /// tries again on the next call.
        /// </summary>
        private DataModels.DataSource decodedData;

        /// <summary>
        /// True when encodedData already reflects decodedData under the current filters and
        /// encryptor; Encode does nothing while it is true.
        /// </summary>
        private bool isEncoded;

        private PdfSecurity.PdfEncryptor encryptor;

        /// <summary>
        /// When true, SetDecodedData and SetFilters encode immediately instead of waiting for
        /// Encode to be called.
        /// </summary>
        private bool autoEncode;

        /// <summary>
        /// Reads an existing stream: encodedData is taken as is, and decodedData stays null until
        /// GetDecodedData first decodes it with the given encryptor.
        /// </summary>
        public PdfStream(PdfDictionaries.PdfDictionary dictionary, DataModels.DataSource encodedData, PdfSecurity.PdfEncryptor encryptor) {
            this.streamKeyword = new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };

            this.endStreamKeyword = new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
            this.isEncoded = true;
            this.dictionary = dictionary;
            this.encodedData = encodedData;
            this.encryptor = encryptor;
            this.SetAutoEncode(true);
            this.Initialize();
        }

        /// <summary>
        /// Builds an unfiltered stream from plain bytes over a supplied dictionary.
        /// SetFilters(null) runs while no data or encryptor is set, so it only clears Filter,
        /// DecodeParms and DP. SetDecodedData then encodes with no filters, so the encoded bytes
        /// are the input and Length is set.
        /// </summary>
        public PdfStream(PdfDictionaries.PdfDictionary dictionary, DataModels.DataSource decodedData) {
            this.streamKeyword = new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };

            this.endStreamKeyword = new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
            this.isEncoded = true;

            this.dictionary = dictionary;
            this.SetFilters(null);
            this.SetAutoEncode(true);
            this.SetDecodedData(decodedData);
            this.Initialize();
        }

        /// <summary>
        /// Writes the single filter's name and parameters straight into a new dictionary;
        /// SetDecodedData then encodes the bytes through that filter.
        /// </summary>
        public PdfStream(DataModels.DataSource decodedData, PdfFilters.PdfFilter filter) {
            this.streamKeyword = new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };

            this.endStreamKeyword = new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
            this.isEncoded = true;
            this.dictionary = new PdfDictionaries.PdfDictionary();
            this.GetStreamDictionary().Set(PdfKeys.KeyNames.Filter, new PdfNameObjects.DictEntry(filter.Name.Symbol));
            this.GetStreamDictionary().Set(PdfKeys.KeyNames.DecodeParms, filter.GetDecodeParms());

            this.SetAutoEncode(true);
            this.SetDecodedData(decodedData);
            this.Initialize();
        }

        /// <summary>
        /// Order matters: SetDecodedData first encodes against the still empty dictionary.
        /// SetFilters then reads back the cached decoded bytes, writes the filter entries and
        /// re-encodes with them.
        /// </summary>
        public PdfStream(DataModels.DataSource decodedData, PdfFilters.PdfFilter[] filters) {
            this.streamKeyword = new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };

            this.endStreamKeyword = new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
            this.isEncoded = true;

            this.dictionary = new PdfDictionaries.PdfDictionary();
            this.SetAutoEncode(true);
            this.SetDecodedData(decodedData);
            this.SetFilters(filters);
            this.Initialize();
        }

        /// <summary>
        /// Wraps bytes that are already encoded; autoEncode is off and no decoded data exists, so
        /// Encode leaves encodedData untouched until decoded data is set.
        /// </summary>
        public PdfStream(DataModels.DataSource encodedData, PdfDictionaries.PdfDictionary dictionary) {
            this.streamKeyword = new byte[] { (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m', (byte)'\n' };

            this.endStreamKeyword = new byte[] { (byte)'\n', (byte)'e', (byte)'n', (byte)'d', (byte)'s', (byte)'t', (byte)'r', (byte)'e', (byte)'a', (byte)'m' };
            this.isEncoded = true;

            this.dictionary = dictionary;
            this.SetAutoEncode(false);
            this.isEncoded = true;
            this.encodedData = encodedData;
            this.Initialize();
        }

        public PdfSecurity.PdfEncryptor GetEncryptor() {
            return this.encryptor;
        }

        /// <summary>
        /// Clearing isEncoded lets the next Encode apply the new encryptor, but only when decoded
        /// data is present; otherwise Encode returns early.
        /// </summary>
        public void SetEncryptor(PdfSecurity.PdfEncryptor encryptor) {
            this.isEncoded = false;
            this.encryptor = encryptor;
        }

        /// <summary>
        /// Gets the stream's dictionary.
        /// </summary>
        public PdfDictionaries.PdfDictionary GetStreamDictionary() {
            return this.dictionary;
        }

        public override PdfCore.IElement GetSelf() {
            return this;
        }

        protected internal override void MarkDirty() {
            // Streams are never direct objects.
            this.SetDirect(false);
        }

        /// <summary>
        /// Encoding first makes the clone carry bytes that match any pending decoded data; the
        /// clone starts with no decoded data of its own.
        /// </summary>
        public override PdfCore.IElement Clone() {
            this.Encode();
            return new PdfStream((PdfDictionaries.PdfDictionary)this.dictionary.Clone(), new DataModels.DataSource(this.encodedData), this.encryptor);
        }

        public override PdfCore.IElement Copy() {
            return new PdfStream((PdfDictionaries.PdfDictionary)this.dictionary.Clone(), new DataModels.DataSource(this.encodedData), this.encryptor);
        }

        /// <summary>
        /// Writes a PDF object.
        /// </summary>
        /// <param name="outputStream">The stream to write to.</param>
        public override void Write(PdfIO.PdfOutputStream outputStream) {
            this.Encode();

            DataModels.DataSource bytes = this.encodedData;
            PdfFilters.PdfFilter[] fss = this.GetFilters();
            // A Crypt filter as the first entry means the filter chain handles decryption, so the
            // stream-level encryptor is bypassed; GetDecodedData and Encode make the same test.
            bool crypt = fss != null && fss.Length > 0 && object.ReferenceEquals(fss[0].Name.Symbol, PdfNames.PdfName.Crypt.Symbol);
            if (encryptor != null && !crypt) {
                if (!this.Parent.IsIndirect()) {
                    throw new Exception(Localization.StringResources.GetString(46518));
                }
                // The parent's 64-bit key holds the object number in its high 32 bits and the
                // generation number in its low 32 bits. For example, a key of 0x0000000C00000002
                // gives object 12, generation 2.
                uint pdfObjectNumber = (uint)(((LocationModels.CosObject)this.Parent).GetObjectKey() >> 32);
                uint pdfGenerationNumber = (uint)((LocationModels.CosObject)this.Parent).GetObjectKey();
                bytes = this.encryptor.Decrypt(bytes, pdfObjectNumber, pdfGenerationNumber);
            }
            // The output is the dictionary, then the opening keyword and a newline, the body
            // bytes, and finally a newline and the closing keyword.
            this.dictionary.Write(outputStream);
            outputStream.Write(this.streamKeyword, 0, this.streamKeyword.Length);
            outputStream.Write(bytes, 0L, bytes.Length);
            outputStream.Write(this.endStreamKeyword, 0, this.endStreamKeyword.Length);
        }

        public override bool IsStream() {
            return true;
        }

        public override bool IsArray() {
            return false;
        }

        public override bool IsDictionary() {
            return false;
        }

        public DataModels.DataSource GetEncodedData() {
            return this.encodedData;
        }

        public void SetEncodedData(DataModels.DataSource data) {
            // A null argument throws here, so this method never clears encodedData.
            if (data == null)
                throw new NullReferenceException();
            this.encodedData = data;
        }

        public bool GetAutoEncode() {
            return this.autoEncode;
        }

        public void SetAutoEncode(bool autoEncode) {
            this.autoEncode = autoEncode;
        }

        /// <summary>
        /// Gets the decoded bytes of the stream.
        /// </summary>
        public DataModels.DataSource GetDecodedData() {
            // The cache is filled once per successful decode; after ClearDecodedData or a failed
            // decode it is null, so the work is redone on the next call.
            if (this.decodedData == null) {
                try {
                    PdfFilters.PdfFilter[] fss = this.GetFilters();
                    // Decoding starts from the encoded bytes; with no filters and no encryptor,
                    // decodedData ends up as the same DataSource object as encodedData.
                    this.decodedData = this.GetEncodedData();
                    bool crypt = fss != null && fss.Length > 0 && object.ReferenceEquals(fss[0].Name.Symbol, PdfNames.PdfName.Crypt.Symbol);
                    if (encryptor != null && !crypt) {
                        if (!this.Parent.IsIndirect()) {
                            throw new Exception(Localization.StringResources.GetString(46518));
                        }
                        uint pdfObjectNumber = (uint)(((LocationModels.CosObject)this.Parent).GetObjectKey() >> 32);
                        uint pdfGenerationNumber = (uint)((LocationModels.CosObject)this.Parent).GetObjectKey();
                        this.decodedData = this.encryptor.Decrypt(this.decodedData, pdfObjectNumber, pdfGenerationNumber);
                    }
                    if (fss != null) {
                        // Filters are applied first to last, in the order the Filter entry lists
                        // them. For filters [A, B], the bytes are decoded by A and that result by
                        // B; Encode applies B first, then A.
                        for (int idx = 0; idx < fss.Length; idx++) {
                            this.decodedData = Decode(this.decodedData, fss[idx]);
                        }
                    }
                } catch (Exception) {
                    // Any failure while decrypting or decoding is caught and turned into a null
                    // result, which SetFilters checks for.
                    this.decodedData = null;
                }
            }
            return this.decodedData;
        }

        /// <summary>
        /// Sets the decoded bytes of the stream.
        /// </summary>
        public void SetDecodedData(DataModels.DataSource data) {
            // The new bytes become the source of truth; clearing isEncoded makes the next Encode
            // rebuild encodedData from them.
            this.decodedData = data;
            this.isEncoded = false;
            if (this.GetAutoEncode()) {
                this.Encode();
            }
        }

        public void ClearDecodedData() {
            // Encoding before dropping the cache keeps pending changes, since the decoded data can
            // later be rebuilt only from encodedData.
            this.Encode();
            this.decodedData = null;
        }

        public void Encode() {
            if (this.decodedData == null || this.isEncoded) {
                return;
            }
            PdfFilters.PdfFilter[] filters = this.GetFilters();
            DataModels.DataSource bytes = this.decodedData;
            if (filters != null) {
                // The reverse order lets GetDecodedData, which walks the filters forward, undo
                // each step in turn.
                for (int idx = filters.Length - 1; idx >= 0; idx--) {
                    bytes = Encode(bytes, filters[idx]);
                }
            }
            bool crypt = filters != null && filters.Length > 0 && object.ReferenceEquals(filters[0].Name.Symbol, PdfNames.PdfName.Crypt.Symbol);
            // Encryption is applied last, on the filtered bytes, mirroring GetDecodedData, which
            // decrypts before it decodes.
            if (encryptor != null && !crypt) {
                if (!this.Parent.IsIndirect()) {
                    throw new Exception(Localization.StringResources.GetString(46518));
                }
                uint pdfObjectNumber = (uint)(((LocationModels.CosObject)this.Parent).GetObjectKey() >> 32);
                uint pdfGenerationNumber = (uint)((LocationModels.CosObject)this.Parent).GetObjectKey();
                bytes = this.encryptor.Encrypt(bytes, pdfObjectNumber, pdfGenerationNumber);
            }
            this.SetEncodedData(bytes);
            // The Length entry is an int, so a body longer than int.MaxValue bytes throws here.
            if (bytes.Length > int.MaxValue)
                throw new Exception(Localization.StringResources.GetString(46608));
            this.GetStreamDictionary().Set(PdfKeys.KeyNames.Length, new PdfNumbers.IMarkup((int)bytes.Length));

            this.isEncoded = true;
        }

        private static DataModels.DataSource Decode(DataModels.DataSource bytes, PdfFilters.PdfFilter filter) {
            // A new filter implementation is created from the factory on each call and run over
            // the whole DataSource.
            return PdfFilterFactories.FilterFactory.Create(filter).Decode(bytes, 0, bytes.Length);
        }

        private static DataModels.DataSource Encode(DataModels.DataSource bytes, PdfFilters.PdfFilter filter) {
            return PdfFilterFactories.FilterFactory.Create(filter).Encode(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Gets the filters as an array, independent of whether the PDF dictionary entry is
        /// a single filter or an array of filters. The data of the stream is decoded
        /// in the order of the filters returned.
        /// </summary>
        public PdfFilters.PdfFilter[] GetFilters() {
            PdfCore.IElement dct = this.GetStreamDictionary().Get(PdfKeys.KeyNames.Filter);
            // No Filter entry means the body is unfiltered, which is signalled by null rather than
            // by an empty array.
            if (dct == null) return null;

            if (dct.IsName()) // /Name
            {
                // Parameters come from DecodeParms, falling back to the DP key; the result may be
                // null when neither key holds a dictionary.
                PdfDictionaries.PdfDictionary element = this.GetStreamDictionary().GetDictionary(PdfKeys.KeyNames.DecodeParms);
                if (element == null)
                    element = this.GetStreamDictionary().GetDictionary(PdfKeys.KeyNames.DP);
                return new PdfFilters.PdfFilter[] { new PdfFilters.PdfFilter(new PdfNames.PdfName(dct.AsName().Symbol), element, encryptor) };
            }

            if (dct is PdfArrays.PdfArray) // /[Name1 Name2 ...]
            {
                PdfArrays.PdfArray array = dct.AsArray();
                PdfArrays.PdfArray elements = this.GetStreamDictionary().GetArray(PdfKeys.KeyNames.DecodeParms);
                if (elements == null)
                    elements = this.GetStreamDictionary().GetArray(PdfKeys.KeyNames.DP);
                // When DecodeParms is an array, each entry is expected to be a dictionary, a reference or null.
                // Any other entry throws.
                PdfFilters.PdfFilter[] fss = new PdfFilters.PdfFilter[array.Count];
                for (int idx = 0; idx < array.Count; idx++) {
                    PdfDictionaries.PdfDictionary p = new PdfDictionaries.PdfDictionary();
                    // Entry idx of the parameter array pairs with entry idx of the Filter array; a
                    // missing parameter array or a null entry yields an empty dictionary.
                    if (elements == null) {
                        p = new PdfDictionaries.PdfDictionary();
                    } else if (elements.Get(idx).IsReference()) {
                        p = elements.GetDictionary(idx);
                    } else if (elements.Get(idx).IsNull()) {
                        p = new PdfDictionaries.PdfDictionary();
                    } else if (elements.Get(idx).IsDictionary()) {
                        p = elements.GetDictionary(idx);
                    } else {
                        throw new Exception(Localization.StringResources.GetString(46646));
                    }
                    fss[idx] = new PdfFilters.PdfFilter(new PdfNames.PdfName(array.GetName(idx).Symbol), p, encryptor);
                }
                return fss;
            }

            // A Filter value that is neither a name nor an array throws, with a localized message
            // that includes the Filter key's name.
            throw new Exception(Localization.StringResources.GetString(46724) + PdfKeys.KeyNames.Filter.Name + Localization.StringResources.GetString(46730));
        }

        /// <summary>
        /// Sets the filters of the stream. Any existing filters will be removed.
        /// </summary>
        public void SetFilters(PdfFilters.PdfFilter[] filters) {
            // Is needed so we can reencode the stream if Encode is already called.
            DataModels.DataSource bytes = this.GetDecodedData();
            // Decoding uses the old filter entries, so it must finish before they are rewritten.
            // If encoded data exists but cannot be decoded, changing the filters would lose it, so
            // this throws instead.
            if (bytes == null && this.encodedData != null)
                throw new InvalidOperationException("The stream data could not be decoded, so its filters cannot be changed.");
            // A null or empty array sets all three filter keys to null.
            if (filters == null || filters.Length == 0) {
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.Filter, null);
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DecodeParms, null);
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DP, null);
            } else if (filters.Length == 1) {
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.Filter, new PdfNameObjects.DictEntry(filters[0].Name.Symbol));
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DecodeParms, filters[0].GetDecodeParms());
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DP, null);
            } else {
                // Several filters become parallel Filter and DecodeParms arrays with one entry per
                // filter, in the given order; DP is cleared so only DecodeParms carries the
                // parameters.
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DP, null);
                PdfArrays.PdfArray names = new PdfArrays.PdfArray(), elements = new PdfArrays.PdfArray();
                foreach (PdfFilters.PdfFilter fs in filters) {
                    names.Add(new PdfNameObjects.DictEntry(fs.Name.Symbol));
                    elements.Add(fs.GetDecodeParms());
                }
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.Filter, names);
                this.GetStreamDictionary().Set(PdfKeys.KeyNames.DecodeParms, elements);
            }
            // Restores the plain bytes read earlier and marks them for re-encoding under the new
            // filters.
            this.decodedData = bytes;
            this.isEncoded = false;
            if (this.GetAutoEncode()) {
                this.Encode();
            }
        }

        public System.IO.Stream CreateStream() {
            // Reads through GetDecodedData, so this triggers decoding and may pass a null
            // DataSource when decoding failed.
            return new PdfStreams.DataStream(this.GetDecodedData());
        }

        public override void Accept(PdfVisitors.IPdfVisitor visitor) {
            visitor.Visit(this);
        }
    }
}
