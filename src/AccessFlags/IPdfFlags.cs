/*
 * Four boolean queries: whether an object is allowed, required, hidden or read-only.
 */
namespace AccessFlags
{
	internal interface IPdfFlags
	{
		bool IsAllowed();

		bool IsRequired();

		bool IsHidden();

		bool IsReadOnly();
	}
}
