/*
 * Keeps one ObjectResolver given at construction and returns it unchanged.
 */
using ContentAccess;

namespace Objects.Holders
{
	internal class ObjectHolder
	{
		private readonly ObjectResolver heldValue;

		public ObjectHolder(ObjectResolver a)
		{
			heldValue = a;
		}
		public ObjectResolver HeldValue() => heldValue;
	}
}
