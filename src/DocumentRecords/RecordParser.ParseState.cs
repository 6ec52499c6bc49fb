namespace DocumentRecords
{
	internal partial class RecordParser
	{
		/// <summary>
		/// Where the reader is in a CMap: outside any begincmap block, or inside one. A flag set,
		/// so a state check passes when any of the required flags is present.
		/// </summary>
		[System.Flags]
		private enum ParseState
		{
			TopLevel = 1,
			InCMap = 2
		}
	}
}
