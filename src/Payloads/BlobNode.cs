/*
 * Abstract node that always reports being a slot and holds a settable byte array.
 */
using Tree.Core;

namespace Payloads
{
	internal abstract class BlobNode : TreeNode
	{
		protected byte[] data;

		public override bool IsSlot()
		{
			return true;
		}

		public byte[] GetData()
		{
			return data;
		}

		public void SetData(byte[] value)
		{
			data = value;
		}
	}
}
