using App.Caching2;
using DecodeArrays;
using EncodeArrays;
using NodeModel;
using PdfFunctions;
using PdfIntegers;
using PdfIntegerNumbers;
using PdfEncodedStreams;
using SizeArrays;

namespace SampledFunctions
{
    /// <summary>
    /// Represents a sampled function, defined by a stream of sample values.
    /// </summary>
    internal class SampledFunction : PdfFunction
    {
        /// <summary>
        /// Gets the <see cref="SampledFunction"/> wrapping the specified stream.
        /// </summary>
        /// <param name="stream">The stream defining the sampled function.</param>
        /// <returns>The sampled function.</returns>
        public static SampledFunction CreateFromPOS(PdfEncodedStream stream)
        {
            // Caches the wrapper on the stream node so every lookup of that stream yields one
            // shared instance.
            if (stream.GetAnnotation() == null)
                stream.SetAnnotation(new SampledFunction(stream));

            // The cast throws if another wrapper type was attached to this stream first.
            return (SampledFunction)stream.GetAnnotation();
        }

        private SampledFunction(PdfEncodedStream stream)
        {
            SetDictionary(stream);
        }

        /// <summary>
        /// Gets the stream defining this function.
        /// </summary>
        public PdfEncodedStream GetDictionary3()
        {
            // Assumes the node is a stream; the factory only creates this class from a stream
            // node.
            return GetDictionary().AsKeyed();
        }

        /// <summary>
        /// Sets the stream defining this function.
        /// </summary>
        public void SetDictionary(PdfEncodedStream stream)
        {
            base.SetDictionary(stream);
        }

        /// <summary>
        /// Gets or sets the number of samples in each input dimension.
        /// </summary>
        public SizeArray Size
        {
            get
            {
                // Sampled function entries live in the stream dictionary, not on the stream node,
                // so every property goes through GetStreamDictionary.
                SequenceNode array = GetDictionary3().GetStreamDictionary().GetArray(CacheKey.Size);
                if (array != null)
                    return SizeArray.CreateFromPOS(array);
                return null;
            }
            // Setting null passes null to SetChild for the Size entry.
            set => GetDictionary3().GetStreamDictionary().SetChild(CacheKey.Size, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the number of bits used to represent each sample.
        /// </summary>
        public PdfIntegerNumber BitsPerSample
        {
            get
            {
                // BitsPerSample is fetched with the same integer lookup used for FunctionType; a
                // missing entry gives null.
                PdfInteger number = GetDictionary3().GetStreamDictionary().GetInteger(CacheKey.BitsPerSample);
                if (number != null)
                    return PdfIntegerNumber.CreateFromPOS(number);
                return null;
            }
            set => GetDictionary3().GetStreamDictionary().SetChild(CacheKey.BitsPerSample, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the order of interpolation between samples.
        /// </summary>
        public PdfIntegerNumber Order
        {
            get
            {
                // A missing Order entry gives null rather than a default interpolation order.
                PdfInteger number = GetDictionary3().GetStreamDictionary().GetInteger(CacheKey.Order);
                if (number != null)
                    return PdfIntegerNumber.CreateFromPOS(number);
                return null;
            }
            set => GetDictionary3().GetStreamDictionary().SetChild(CacheKey.Order, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the mapping of input values into the sample table.
        /// </summary>
        public EncodeArray Encode
        {
            get
            {
                // Returns null when Encode is absent, so callers must supply any default
                // themselves.
                SequenceNode array = GetDictionary3().GetStreamDictionary().GetArray(CacheKey.Encode);
                if (array != null)
                    return EncodeArray.CreateFromPOS(array);
                return null;
            }
            set => GetDictionary3().GetStreamDictionary().SetChild(CacheKey.Encode, value?.GetDictionary());
        }

        /// <summary>
        /// Gets or sets the mapping of sample values into the output range.
        /// </summary>
        public DecodeArray Decode
        {
            get
            {
                // Returns null when Decode is absent, so callers must supply any default
                // themselves.
                SequenceNode array = GetDictionary3().GetStreamDictionary().GetArray(CacheKey.Decode);
                if (array != null)
                    return DecodeArray.CreateFromPOS(array);
                return null;
            }
            set => GetDictionary3().GetStreamDictionary().SetChild(CacheKey.Decode, value?.GetDictionary());
        }
    }
}
