/*
 * Presents the stream dictionary entries Size, BitsPerSample, Order, Encode and Decode as typed
 * wrappers. Every access goes through GetStream, which resolves this wrapper's reference on each
 * call instead of reusing the stream passed to the constructor. Getters return null for an absent
 * entry. Setters store the given wrapper's reference, or null.
 */
namespace ImageStreams
{
    internal class ImageStream : ImageStreamBases.ImageStreamBase
    {
        /// <summary>
        /// Keeps one ImageStream per stream: the first call stores it and later calls return the
        /// stored wrapper. That stored wrapper must be an ImageStream, or the cast throws.
        /// </summary>
        public static ImageStream CreateFromPOS(Figures.PdfStream stream)
        {
            if (stream.GetWrapper() == null)
            {
                stream.SetWrapper(new ImageStream(stream));
            }
            return (ImageStream)(object)stream.GetWrapper();
        }

        private ImageStream(Figures.PdfStream stream)
        {
            SetStream(stream);
        }

        /// <summary>
        /// Together with SetStream this forms an accessor pair. The stream is fetched by resolving
        /// the reference every time, so each property below works on whatever that reference
        /// currently resolves to.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Figures.PdfStream GetStream()
        {
            return GetReference().ResolveStream();
        }

        /// <summary>
        /// The constructor uses this method, which only forwards to SetPdfStream.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetStream(Figures.PdfStream stream)
        {
            SetPdfStream(stream);
        }

        /// <summary>
        /// The Size array is wrapped as a DimensionArray. Null is returned when the stream
        /// dictionary has no array under that key.
        /// </summary>
        public DimensionArrays.DimensionArray Size
        {
            get
            {
                PdfArrays.PdfArray array =
                    GetStream().GetStreamDictionary().GetArrayEntry(PdfKeys.KeyNames.Size);
                if (array != null)
                {
                    return DimensionArrays.DimensionArray.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetStream().GetStreamDictionary().SetEntry(PdfKeys.KeyNames.Size,
                    value == null ? null : value.GetReference());
            }
        }

        public PdfFontInfo.IntegerValue BitsPerSample
        {
            get
            {
                PdfNumbers.IMarkup number =
                    GetStream().GetStreamDictionary().GetNumberEntry(PdfKeys.KeyNames.BitsPerSample);

                // The null test runs with the number typed as ObjectBase, so any equality operator
                // ObjectBase defines decides it.
                if (!((PdfRefs.ObjectBase)number == null))
                {
                    return PdfFontInfo.IntegerValue.CreateFromPOS(number);
                }
                return null;
            }
            set
            {
                GetStream().GetStreamDictionary().SetEntry(PdfKeys.KeyNames.BitsPerSample,
                    value == null ? null : value.GetReference());
            }
        }

        public PdfFontInfo.IntegerValue Order
        {
            get
            {
                PdfNumbers.IMarkup number =
                    GetStream().GetStreamDictionary().GetNumberEntry(PdfKeys.KeyNames.Order);

                // Same null test as BitsPerSample, applied to the Order entry.
                if (!((PdfRefs.ObjectBase)number == null))
                {
                    return PdfFontInfo.IntegerValue.CreateFromPOS(number);
                }
                return null;
            }
            set
            {
                GetStream().GetStreamDictionary().SetEntry(PdfKeys.KeyNames.Order,
                    value == null ? null : value.GetReference());
            }
        }

        /// <summary>
        /// Encode is wrapped as a FilterArray, while Decode below is wrapped as a plain
        /// ArrayReference. Both return null when the entry is missing.
        /// </summary>
        public FilterArrays.FilterArray Encode
        {
            get
            {
                PdfArrays.PdfArray array =
                    GetStream().GetStreamDictionary().GetArrayEntry(PdfKeys.KeyNames.Encode);
                if (array != null)
                {
                    return FilterArrays.FilterArray.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetStream().GetStreamDictionary().SetEntry(PdfKeys.KeyNames.Encode,
                    value == null ? null : value.GetReference());
            }
        }

        public ArrayReferences.ArrayReference Decode
        {
            get
            {
                PdfArrays.PdfArray array =
                    GetStream().GetStreamDictionary().GetArrayEntry(PdfKeys.KeyNames.Decode);
                if (array != null)
                {
                    return ArrayReferences.ArrayReference.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                GetStream().GetStreamDictionary().SetEntry(PdfKeys.KeyNames.Decode,
                    value == null ? null : value.GetReference());
            }
        }
    }
}
