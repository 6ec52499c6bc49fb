/*
 * Evaluates a PDF type 0 function by looking values up in decoded sample data. The constructor
 * reads the grid sizes, the bits per sample and the Encode and Decode arrays, then fetches the
 * sample data. Encode defaults to 0 through size - 1 for each input, and Decode defaults to a copy
 * of range. Evaluate maps each input from its domain interval into sample-index space, reads the
 * samples on either side of that position and blends them linearly. It then maps the blended
 * sample into the Decode interval. Any exception during evaluation is replaced by a plain
 * Exception with a resource message.
 */
using System;

namespace PdfFunctionCore.Sampled
{
    internal class SampledFunction : FunctionBase
    {
        private readonly int[] sizes;

        private readonly int bitsPerSample;

        private readonly double[] encode;

        private readonly double[] decode;

        private readonly Crypto.Core.ChunkedByteArray samples;

        internal SampledFunction(SampledFunctions.SampledFunction function)
            : base(function)
        {
            typeCode = 0;
            NodeModel.SequenceNode sizeValues = function.Size.GetArray();
            sizes = new int[sizeValues.Count];
            EncodeArrays.EncodeArray encodeArray;
            DecodeArrays.DecodeArray decodeArray;
            for (int i = 0; i < sizeValues.Count; i++)
            {
                sizes[i] = sizeValues.GetIntegerChild(i).GetIntValue();
            }

            bitsPerSample = function.BitsPerSample.GetInteger().GetIntValue();
            encodeArray = function.Encode;
            // Encode holds two entries per input; when it is missing, input n maps onto indexes 0
            // through sizes[n] - 1, so a size of 5 gives [0, 4].
            encode = new double[sizes.Length * 2];
            if (encodeArray != null)
            {
                for (int i = 0; i < sizes.Length * 2; i++)
                {
                    encode[i] = encodeArray.GetArray().GetNumberChild(i).GetDoubleValue();
                }
            }
            else
            {
                for (int n = 0; n < sizes.Length; n++)
                {
                    encode[2 * n] = 0.0;
                    encode[2 * n + 1] = sizes[n] - 1;
                }
            }

            decodeArray = function.Decode;
            // range must be present here, since type 0 functions require Range; a null range makes
            // range.Length throw NullReferenceException.
            decode = new double[range.Length];
            if (decodeArray != null)
            {
                for (int o = 0; o < range.Length; o++)
                {
                    decode[o] = decodeArray.GetArray().GetNumberChild(o).GetDoubleValue();
                }
            }
            else
            {
                for (int p = 0; p < range.Length; p++)
                {
                    decode[p] = range[p];
                }
            }

            samples = function.GetDictionary3().GetDecodedData();
        }

        public override double[] Evaluate(double[] input)
        {
            // range holds a lower and upper entry per output, so 6 range entries mean 3 outputs.
            int outputCount = range.Length / 2;
            double[] array = new double[outputCount];
            try
            {
                for (int i = 0; i < input.Length; i++)
                {
                    // The result of the FolderHolder calls with the domain pair is written back
                    // into the caller's input array, and the caller sees the change afterwards.
                    input[i] = FolderHolder.Invoke(FolderHolder
                        .Invoke(input[i], domain[2 * i], FolderHolder.Slot6), domain[2 * i + 1],
                        FolderHolder.Slot5);
                    // With domain [0, 1] and encode [0, 9], input 0.25 becomes position 2.25.
                    double position = Interpolate(input[i], domain[2 * i], domain[2 * i + 1], encode[2 * i],
                        encode[2 * i + 1]);
                    position = FolderHolder.Invoke(
                        FolderHolder.Invoke(position, 0.0, FolderHolder.Slot6), sizes[i] - 1,
                        FolderHolder.Slot5);
                    // lower and upper are integer sample positions derived from position; the
                    // fraction position - lower weights the blend below.
                    int lower = (int)InstanceHolder71.Invoke(position, InstanceHolder71.Slot4);
                    int upper = (int)InstanceHolder71.Invoke(position, InstanceHolder71.Slot5);
                    for (int j = 0; j < outputCount; j++)
                    {
                        // The sample offset is the grid position times outputCount plus the output
                        // index j.
                        int lowSample = samples[lower * outputCount + j];
                        int highSample = samples[upper * outputCount + j];
                        // With samples 100 and 200, lower 2 and position 2.25, x is 100 + 100 *
                        // 0.25 = 125.
                        double x = lowSample + (highSample - lowSample) * (position - lower);
                        // Maps x from 0 up to one less than the FolderHolder result for 2.0 and
                        // bitsPerSample onto decode pair j.
                        x = Interpolate(x, 0.0, (float)FolderHolder.Invoke(2.0, bitsPerSample,
                            FolderHolder.Slot4) - 1f, decode[2 * j], decode[2 * j + 1]);
                        x = FolderHolder.Invoke(FolderHolder.Invoke(x, range[2 * j], FolderHolder.Slot6),
                            range[2 * j + 1], FolderHolder.Slot5);
                        int index = i * outputCount + j;
                        // array has outputCount entries, so writes for any input after the first
                        // land past its end and are skipped.
                        if (index < array.Length)
                        {
                            array[index] = x;
                        }
                    }
                }

                return array;
            }
            catch (Exception)
            {
                // The message comes from a resource lookup, and the original exception is not
                // attached as the inner exception.
                throw new Exception(
                    ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878211188));
            }
        }
    }
}
