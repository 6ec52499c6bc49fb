/*
 * Single-method contract: an entry writes itself through the given font writer.
 */
namespace EntryWriters
{
	internal interface EntryWriter
	{
		void Write(Writing.FontWriter writer);
	}
}
