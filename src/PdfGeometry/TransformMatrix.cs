/*
 * Wraps a four-element numeric array as entries a, b, c and d at indices 0 to 3. Each entry has a
 * getter and a setter that read or write its slot directly. FromNumbers builds a fresh array of
 * four reals and wraps it, and CreateFromPOS caches one wrapper per array in its annotation.
 */
namespace PdfGeometry
{
	internal class TransformMatrix : PdfArrayBases.PdfArrayBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public Numbers.NumberNode GetA()
		{
			return Numbers.NumberNode.CreateFromPOS(GetArray().GetNumberChild(0));
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetA(Numbers.NumberNode value)
		{
			// The setter dereferences value, so passing null throws NullReferenceException; the
			// same holds for SetB, SetC and SetD.
			GetArray().SetChild(0, value.Number);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Numbers.NumberNode GetB()
		{
			return Numbers.NumberNode.CreateFromPOS(GetArray().GetNumberChild(1));
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetB(Numbers.NumberNode value)
		{
			GetArray().SetChild(1, value.Number);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Numbers.NumberNode GetC()
		{
			return Numbers.NumberNode.CreateFromPOS(GetArray().GetNumberChild(2));
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetC(Numbers.NumberNode value)
		{
			GetArray().SetChild(2, value.Number);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Numbers.NumberNode GetD()
		{
			return Numbers.NumberNode.CreateFromPOS(GetArray().GetNumberChild(3));
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetD(Numbers.NumberNode value)
		{
			GetArray().SetChild(3, value.Number);
		}

		public static TransformMatrix FromNumbers(double a, double b, double c, double d)
		{
			// Values are appended in order, so FromNumbers(1, 0, 0, 1) yields [1 0 0 1], and GetB
			// then reads index 1, giving 0.
			NodeModel.SequenceNode items = new NodeModel.SequenceNode();
			items.Add(new PdfNumeric.PdfReal(a));
			items.Add(new PdfNumeric.PdfReal(b));
			items.Add(new PdfNumeric.PdfReal(c));
			items.Add(new PdfNumeric.PdfReal(d));
			NodeModel.SequenceNode array = items;
			return CreateFromPOS(array);
		}

		internal static TransformMatrix CreateFromPOS(NodeModel.SequenceNode array)
		{
			if (array.GetAnnotation() == null)
			{
				array.SetAnnotation(new TransformMatrix(array));
			}
			return (TransformMatrix)(object)array.GetAnnotation();
		}

		private TransformMatrix(NodeModel.SequenceNode array)
		{
			InitializeFrom(array);
		}
	}
}
