namespace FunctionHolders
{
    internal class FunctionHolder
    {
        private PdfPairArrays.PdfPairArray function;

        public FunctionHolder(double value, double[] values)
        {
            NodeModel.SequenceNode
                pair = new NodeModel.SequenceNode();
            NodeModel.SequenceNode
                items = new NodeModel.SequenceNode();
            foreach (double item in values)
            {
                items.Add(new PdfNumeric.PdfReal(item));
            }

            pair.Add(items);
            pair.Add(new PdfNumeric.PdfReal(value));
            SetFunction(PdfPairArrays.PdfPairArray.CreateFromPOS(pair));
        }

        internal FunctionHolder(PdfPairArrays.PdfPairArray pairArray)
        {
            SetFunction(pairArray);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public PdfPairArrays.PdfPairArray GetFunction()
        {
            return function;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetFunction(PdfPairArrays.PdfPairArray value)
        {
            function = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double GetValue()
        {
            return GetFunction().GetSecond().Number
                .GetDoubleValue();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(double value)
        {
            if (GetFunction().GetSecond() == null)
            {
                GetFunction().SetSecond(Numbers.NumberNode.FromDouble(value));
            }
            else
            {
                GetFunction().GetSecond().Number.SetDoubleValue(value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double[] GetValues()
        {
            NodeModel.SequenceNode items = GetFunction().GetFirst().GetArray();
            double[] array = new double[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                array[i] = items.GetChild(i).AsNumeric().GetDoubleValue();
            }

            return array;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetValues(double[] values)
        {
            GetFunction().SetFirst(Arrays.NumberArray.FromDoubles(values));
        }

        public override bool Equals(object obj)
        {
            FunctionHolder other = obj as FunctionHolder;
            if (other != null)
            {
                if (GetValue() != other.GetValue())
                {
                    return false;
                }

                return MathHelpers.MathHelper.ArrayEquals(
                    GetValues(),
                    other.GetValues());
            }

            return false;
        }

        public override int GetHashCode()
        {
            return GetValue().GetHashCode();
        }
    }
}
