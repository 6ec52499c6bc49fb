/*
 * Evaluates a PDF type 3 function, which splits its domain at the Bounds values and hands each
 * piece to a child function. The constructor reads Bounds, Encode and Functions, building each
 * child through FunctionBase.Create, so a child can itself be a stitching function. Evaluate picks
 * a child by comparing the first input against the domain and bounds. Encode then rescales that
 * input into the child's Encode pair and evaluates the child. Finally, ClipToRange adjusts the
 * child's outputs.
 */
namespace PdfFunctionCore.Stitching
{
    internal class StitchingFunction : FunctionBase
    {
        private readonly double[] bounds;

        private readonly double[] encode;

        private readonly FunctionBase[] functions;

        public StitchingFunction(App.Settings3.EffectSettings function)
            : base(function)
        {
            typeCode = 3;
            BoundsArrays.BoundsArray boundsArray = function.Bounds;
            EncodeArrays.EncodeArray encodeArray;
            SequenceArrays.SequenceArray functionArray;
            if (boundsArray != null)
            {
                bounds = new double[boundsArray.GetArray().Count];
                for (int e = 0; e < boundsArray.GetArray().Count; e++)
                {
                    bounds[e] = boundsArray.GetArray().GetNumberChild(e).GetDoubleValue();
                }
            }

            encodeArray = function.Encode;
            if (encodeArray != null)
            {
                encode = new double[encodeArray.GetArray().Count];
                for (int i = 0; i < encodeArray.GetArray().Count; i++)
                {
                    encode[i] = encodeArray.GetArray().GetNumberChild(i).GetDoubleValue();
                }
            }

            functionArray = function.Functions;
            if (functionArray != null)
            {
                functions = new FunctionBase[functionArray.GetArray().Count];
                for (int n = 0; n < functionArray.GetArray().Count; n++)
                {
                    functions[n] = Create(PdfFunctions.PdfFunction.CreateFromPOS(
                        functionArray.GetArray().GetChild(n)));
                }
            }
        }

        public override double[] Evaluate(double[] input)
        {
            int count = functions.Length;
            // A single child with no bounds covers the whole domain; an input outside the domain
            // skips the loop below, which has no iterations, and null is returned.
            if (count == 1 && bounds.Length == 0 && domain[0] <= input[0] && input[0] <= domain[1])
            {
                return Encode(input, functions[0], 0);
            }

            // With domain [0, 2], bounds [1] and two children, 0.5 goes to child 0, while 1 and
            // 1.5 go to child 1; the last child's interval includes domain[1].
            for (int i = 0; i < bounds.Length; i++)
            {
                if (i == 0 && domain[0] <= input[0] && input[0] < bounds[i])
                {
                    return Encode(input, functions[i], i);
                }

                if (i == count - 2 && bounds[i] <= input[0] && input[0] <= domain[1])
                {
                    return Encode(input, functions[count - 1], count - 1);
                }

                // This check is reached only when both earlier tests fail for this i.
                if (bounds[i] <= input[0] && input[0] < bounds[i + 1])
                {
                    return Encode(input, functions[i], i);
                }
            }

            return null;
        }

        /// <summary>
        /// Rescales x[0] into the chosen child's Encode pair, then evaluates the child on that same
        /// array, so the caller's input array is modified.
        /// </summary>
        private double[] Encode(double[] x, FunctionBase function, int i)
        {
            int count = functions.Length;
            if (i >= 0 && i < count && bounds.Length != 0)
            {
                // Child i spans from the previous bound, or domain[0] for the first child, up to
                // bounds[i], or domain[1] for the last child: with domain [0, 2] and bounds [1],
                // child 1 spans [1, 2].
                double xmin = (i - 1 == -1) ? domain[0] : bounds[i - 1];
                double xmax = (i == count - 1) ? domain[1] : bounds[i];
                // When bounds[count - 2] equals domain[1], x[0] is set to the child's Encode start
                // first, and the interpolation below then maps that value instead of the input.
                if (count - 2 < bounds.Length && bounds[count - 2] == domain[1])
                {
                    x[0] = encode[2 * i];
                }

                // Input 1.5 in child 1's interval [1, 2] with Encode pair [0, 10] becomes 5.
                x[0] = Interpolate(x[0], xmin, xmax, encode[2 * i], encode[2 * i + 1]);
                x = function.Evaluate(x);
            }
            else
            {
                // Without bounds, the whole domain maps onto Encode pair i: domain [0, 1] with
                // pair [2, 4] sends 0.5 to 3.
                x[0] = Interpolate(x[0], domain[0], domain[1], encode[2 * i], encode[2 * i + 1]);
                x = function.Evaluate(x);
            }

            return ClipToRange(x);
        }

        /// <summary>
        /// Works in place: a value below range[2i] becomes range[2i], and one above range[2i+1]
        /// becomes range[2i+1]. Any other negative value becomes 0.0, with or without a range, so a
        /// range of [-1, 1] turns -0.5 into 0 but -2 into -1.
        /// </summary>
        private double[] ClipToRange(double[] values)
        {
            for (int i = 0, length = values.Length; i < length; i++)
            {
                if (range != null && values[i] < range[2 * i])
                {
                    values[i] = range[2 * i];
                }
                else if (range != null && values[i] > range[2 * i + 1])
                {
                    values[i] = range[2 * i + 1];
                }
                else if (values[i] < 0.0)
                {
                    values[i] = 0.0;
                }
            }

            return values;
        }
    }
}
