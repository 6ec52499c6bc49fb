/*
 * Reads a dictionary from the token stream into an ObjectTree.TreeNode, pairing each name token
 * with the element that follows it.
 */
using System.IO;
using Pdf.Utilities;

namespace Tokenizing
{
	internal class StreamTokenReader : Serialization.Decoding.StreamDecoder
	{
		internal StreamTokenReader(Stream a)
			: base(a)
		{
			Runtime.StartupController.Initialize();
		}

		/// <summary>
		/// When a is true, the opening dictionary token is read here and anything else throws; when
		/// a is false, it must already have been consumed. Non-name tokens are skipped, marked
		/// values are replaced by the next element, and b and c pass unchanged to ReadElement.
		/// </summary>
		public override ObjectTree.TreeNode ReadMap(bool a, uint b, uint c)
		{
			TypeValuePair token;
			if (a)
			{
				token = NextToken();
				if (token.Type != TypeValuePair.PairKind.BeginDictionary)
				{
					throw new System.Exception(InstanceHolder24.IqHOmc6U8O5(InstanceHolder24.Slot1) + ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610920458) + InstanceHolder40.IqHOmc6U8O5(BaseStream, InstanceHolder40.Slot3));
				}
			}
			ObjectTree.TreeNode node = new ObjectTree.TreeNode();
			for (token = NextToken(); token.Type != TypeValuePair.PairKind.EndDictionary; token = NextToken())
			{
				if (token.Type == TypeValuePair.PairKind.Name)
				{
					App.Caching2.CacheKey key = App.Caching2.CacheKey.FromBytes((byte[])token.GetValue());
					Tree.Core.TreeNode value = ReadElement(null, b, c, true);
					while (value.IsMarked())
					{
						value = ReadElement(null, b, c, true);
					}
					node.AddChild(key, value);
				}
			}
			return node;
		}
	}
}
