/*
 * Gives a SequenceNode at most one ArrayObject, cached in its annotation; the private constructor
 * forces creation through CreateFromPOS.
 */
namespace ArrayObjects
{
	using PdfArrayBases;
	using NodeModel;

	internal class ArrayObject : PdfArrayBase
	{
		internal static ArrayObject CreateFromPOS(SequenceNode array)
		{
			if (array.GetAnnotation() == null) 
			{
				array.SetAnnotation(new ArrayObject(array));
			}
			return (ArrayObject)array.GetAnnotation();
		}

		private ArrayObject(SequenceNode a)
		{
			InitializeFrom(a);
		}
	}
}
