/*
 * Shared base for the PDF function kinds: Create reads the FunctionType integer and builds the
 * matching subclass (0 sampled, 2 exponential, 3 stitching, 4 PostScript), throwing
 * NotSupportedException for any other code. The constructor copies Domain and, when present, Range
 * into double arrays that subclasses read during Evaluate. Because range stays null without a
 * Range entry, subclasses check it before use. Interpolate is the linear mapping that the sampled
 * and stitching functions use to move values between intervals.
 */
using System;

namespace PdfFunctionCore
{
    internal abstract class FunctionBase
    {
        protected readonly double[] domain;

        protected readonly double[] range;

        /// <summary>
        /// Each subclass constructor sets this after the base constructor has run, and FunctionType
        /// returns it.
        /// </summary>
        protected int typeCode;

        private readonly PdfFunctions.PdfFunction source;

        public abstract double[] Evaluate(double[] input);

        internal static FunctionBase Create(PdfFunctions.PdfFunction function)
        {
            switch (function.FunctionType.GetInteger().GetIntValue())
            {
                case 0:
                    // Each case casts the source to the type its subclass expects; a source of
                    // another type throws InvalidCastException.
                    return new Sampled.SampledFunction((SampledFunctions.SampledFunction)function);
                case 2:
                    return new Exponential.ExponentialFunction((ExponentialFunctions.ExponentialFunction)function);
                case 3:
                    return new Stitching.StitchingFunction((App.Settings3.EffectSettings)function);
                case 4:
                    return new PostScript.PostScriptFunction((App.StreamObjects.StreamNode)function);

                default:
                    throw new NotSupportedException();
            }
        }

        protected internal FunctionBase(PdfFunctions.PdfFunction function)
        {
            source = function;
            NodeModel.SequenceNode domainValues = function.Domain.GetArray();
            domain = new double[domainValues.Count];
            RangeArrays.RangeArray rangeArray;
            for (int i = 0; i < domainValues.Count; i++)
            {
                domain[i] = domainValues.GetNumberChild(i).GetDoubleValue();
            }

            rangeArray = function.Range;
            // Range is optional, and when it is absent the field stays null rather than empty.
            if (rangeArray != null)
            {
                range = new double[rangeArray.GetArray().Count];
                for (int i = 0; i < rangeArray.GetArray().Count; i++)
                {
                    range[i] = rangeArray.GetArray().GetNumberChild(i).GetDoubleValue();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public PdfFunctions.PdfFunction GetSource()
        {
            return source;
        }

        public int FunctionType => typeCode;

        /// <summary>
        /// Maps x linearly from [xmin, xmax] onto [ymin, ymax]: x = 5 with [0, 10] and [0, 1] gives
        /// 0.5. If xmin equals xmax, the double division yields infinity or NaN instead of
        /// throwing.
        /// </summary>
        protected static double Interpolate(double x, double xmin, double xmax, double ymin, double ymax)
        {
            return (x - xmin) * (ymax - ymin) / (xmax - xmin) + ymin;
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that changes it changes this function's
        /// domain.
        /// </summary>
        public double[] GetDomain()
        {
            return domain;
        }

        public double[] GetRange()
        {
            return range;
        }
    }
}
