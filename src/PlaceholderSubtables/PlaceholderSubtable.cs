/*
 * A subtable built from a font data reader that reads nothing from it.
 */
namespace PlaceholderSubtables
{
	internal class PlaceholderSubtable : X5J9CA2F2L12mOb6Vgs.cd2viZ2QH2fbB1G1Bb4
	{
		public PlaceholderSubtable(FontDataReaders.FontDataReader source)
		{
		}
	}
}
