/*
 * Stores a line dash pattern as a pair array whose first entry is the dash array and whose second
 * is the phase. The getters and setters read and write those two entries. Equals compares the
 * phase and then the dash elements, and the hash uses the phase alone.
 */
namespace App.Pdf.Graphics
{
    internal class LineDashPattern
    {
        private PdfPairArrays.PdfPairArray pairArray;

        public LineDashPattern(double phase, double[] dashArray)
        {
            NodeModel.SequenceNode
                pair = new NodeModel.SequenceNode();
            NodeModel.SequenceNode
                items = new NodeModel.SequenceNode();
            foreach (double item in dashArray)
            {
                items.Add(new PdfNumeric.PdfReal(item));
            }

            // The dash array goes in first and the phase second, which is the layout GetFirst and
            // GetSecond read. For example, phase 2 with dashes {3, 1} gives [[3 1] 2].
            pair.Add(items);
            pair.Add(new PdfNumeric.PdfReal(phase));
            SetPairArray(PdfPairArrays.PdfPairArray.CreateFromPOS(pair));
        }

        internal LineDashPattern(PdfPairArrays.PdfPairArray pairArray)
        {
            SetPairArray(pairArray);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public PdfPairArrays.PdfPairArray GetPairArray()
        {
            return pairArray;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPairArray(PdfPairArrays.PdfPairArray value)
        {
            pairArray = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double GetPhase()
        {
            return GetPairArray().GetSecond().Number
                .GetDoubleValue();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetPhase(double value)
        {
            // With no second entry, a new number node is stored. Otherwise the existing number is
            // updated in place.
            if (GetPairArray().GetSecond() == null)
            {
                GetPairArray().SetSecond(Numbers.NumberNode.FromDouble(value));
            }
            else
            {
                GetPairArray().GetSecond().Number.SetDoubleValue(value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double[] GetDashArray()
        {
            NodeModel.SequenceNode items = GetPairArray().GetFirst().GetArray();
            double[] array = new double[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                // Each child is converted through AsNumeric. An empty dash array gives an empty
                // result.
                array[i] = items.GetChild(i).AsNumeric().GetDoubleValue();
            }

            return array;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetDashArray(double[] values)
        {
            // Replaces the first entry with a new number array instead of editing the old one.
            GetPairArray().SetFirst(Arrays.NumberArray.FromDoubles(values));
        }

        public override bool Equals(object obj)
        {
            LineDashPattern other = obj as LineDashPattern;
            if (other != null)
            {
                // The phases are compared exactly, with no tolerance.
                if (GetPhase() != other.GetPhase())
                {
                    return false;
                }

                return MathHelpers.MathHelper.ArrayEquals(
                    GetDashArray(),
                    other.GetDashArray());
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Equal patterns share a phase, so they hash alike. Patterns that differ only in their
            // dashes collide.
            return GetPhase().GetHashCode();
        }
    }
}
