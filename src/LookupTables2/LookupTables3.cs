/*
 * Five static read-only arrays of unsigned 32-bit integers, shared by every caller.
 */
namespace LookupTables2
{
	internal static class LookupTables3
	{
		public static readonly uint[] Table1;

		public static readonly uint[] Table2;

		public static readonly uint[] Table3;

		public static readonly uint[] Table4;

		public static readonly uint[] Table5;
	}
}
