/*
 * Evaluates a PDF type 2 function: each input is combined with the exponent through FolderHolder,
 * and that result scales the gap between matching start and end values, giving one output per
 * start value. The constructor reads the exponent and both arrays once, defaulting them to
 * single-entry arrays of 0.0 and 1.0, so Evaluate only reads fields. When a range exists, each
 * output is also passed through FolderHolder with its range pair.
 */
namespace PdfFunctionCore.Exponential
{
    internal class ExponentialFunction : FunctionBase
    {
        private readonly double exponent;

        private readonly double[] startValues;

        private readonly double[] endValues;

        internal ExponentialFunction(ExponentialFunctions.ExponentialFunction function)
            : base(function)
        {
            // FunctionType reports this code, and it matches the case that builds this class in
            // FunctionBase.Create.
            typeCode = 2;
            exponent = function.Exponent.Number.GetDoubleValue();
            FunctionArrays.FunctionArray start = function.StartColor;
            if (start != null)
            {
                // Evaluate sizes its output from this array's length and reads endValues at the
                // same indexes.
                startValues = new double[start.GetArray().Count];
                for (int i = 0; i < start.GetArray().Count; i++)
                {
                    startValues[i] = start.GetArray().GetNumberChild(i).GetDoubleValue();
                }
            }
            else
            {
                startValues = new double[] { 0.0 };
            }

            FunctionArrays.FunctionArray end = function.EndColor;
            if (end != null)
            {
                endValues = new double[end.GetArray().Count];
                for (int i = 0; i < end.GetArray().Count; i++)
                {
                    endValues[i] = end.GetArray().GetNumberChild(i).GetDoubleValue();
                }
            }
            else
            {
                endValues = new double[] { 1.0 };
            }
        }

        public override double[] Evaluate(double[] input)
        {
            // Outputs are laid out input by input: for 2 inputs and 3 start values, input 1's
            // outputs land at indexes 3 to 5 (i * 3 + j).
            double[] array = new double[input.Length * startValues.Length];
            for (int i = 0; i < input.Length; i++)
            {
                for (int j = 0; j < startValues.Length; j++)
                {
                    // With start 0.2, end 0.8 and a FolderHolder result of 0.5, value is 0.2 + 0.5
                    // * 0.6 = 0.5.
                    double value = startValues[j] + FolderHolder.Invoke(input[i], exponent,
                                       FolderHolder.Slot4) * (endValues[j] - startValues[j]);
                    if (range != null)
                    {
                        // range holds a lower and upper entry per output, so output j uses range[2
                        // * j] and then range[2 * j + 1].
                        value = FolderHolder.Invoke(
                            FolderHolder.Invoke(value, range[2 * j], FolderHolder.Slot6),
                            range[2 * j + 1], FolderHolder.Slot5);
                    }

                    array[i * startValues.Length + j] = value;
                }
            }

            return array;
        }
    }
}
