namespace App.Collections
{
	/// <summary>
	/// Base of the skip list; it holds no state of its own.
	/// </summary>
	internal abstract class SkipListBase<TKey, TValue>
	{
	}
}
