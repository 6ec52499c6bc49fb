/*
 * Wraps a PDF type 4 function: construction records domain, range and type code 4, but Evaluate
 * always throws NotSupportedException.
 */
using System;

namespace PdfFunctionCore.PostScript
{
    internal class PostScriptFunction : FunctionBase
    {
        public PostScriptFunction(App.StreamObjects.StreamNode function)
            : base(function)
        {
            typeCode = 4;
        }

        public override double[] Evaluate(double[] input)
        {
            throw new NotSupportedException();
        }
    }
}
