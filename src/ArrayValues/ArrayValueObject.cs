/*
 * Attaches an ArrayValueObject to a SequenceNode's annotation on first request and returns that
 * same cached instance afterwards.
 */
namespace ArrayValues
{
	using PdfArrayBases;
	using NodeModel;

	internal class ArrayValueObject : PdfArrayBase
	{
		internal static ArrayValueObject CreateFromPOS(SequenceNode array)
		{
			if (array.GetAnnotation() == null) 
			{
				array.SetAnnotation(new ArrayValueObject(array));
			}
			return (ArrayValueObject)array.GetAnnotation();
		}

		internal ArrayValueObject(SequenceNode a)
		{
			InitializeFrom(a);
		}
	}
}
