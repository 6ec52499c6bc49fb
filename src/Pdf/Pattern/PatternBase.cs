/*
 * Resolves a pattern node to a concrete wrapper by reading PatternType. Type 1 on a keyed node
 * becomes a TilingPattern, type 2 on a plain dictionary becomes a ShadingPattern, and any other
 * combination throws.
 */
namespace Pdf.Pattern
{
	internal abstract class PatternBase : Model3.PdfObject
	{
		internal static PatternBase CreateFromPOS(Tree.Core.TreeNode node)
		{
			if (node.GetAnnotation() == null)
			{
				ObjectTree.TreeNode dictionary;
				if (node.IsGroup())
				{
					dictionary = node.AsGroup();
				}
				else
				{
					// A keyed node keeps its entries in a stream dictionary, so PatternType is
					// read from there. A node that is neither kind is rejected with a description
					// of it.
					if (!node.IsKeyed())
					{
						string message = ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383132907);
						Tree.Core.TreeNode source = node;
						string text;
						if (node == null)
						{
							text = null;
						}
						else
						{
							text = BuilderText.Describe(source, BuilderText.DescribeTarget);
						}
						throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, text, SingletonHolder101.Instance4));
					}
					dictionary = node.AsKeyed().GetStreamDictionary();
				}
				PdfIntegers.PdfInteger patternType = dictionary.GetInteger(App.Caching2.CacheKey.PatternType);
				if ((Tree.Numerics.NumericNode)patternType == (Tree.Numerics.NumericNode)null)
				{
					throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732078785));
				}
				// Type and node kind must both match; for example, a plain dictionary with
				// PatternType 1 falls through to the final throw.
				if (patternType.GetIntValue() == 1 && node.IsKeyed())
				{
					return TilingPattern.CreateFromPOS(node.AsKeyed());
				}
				if (patternType.GetIntValue() == 2 && node.IsGroup())
				{
					return ShadingPattern.CreateFromPOS(node.AsGroup());
				}
				throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(947553829 ^ 947626705));
			}
			// An existing annotation is returned without rechecking PatternType.
			return (PatternBase)(object)node.GetAnnotation();
		}

		protected PatternBase()
		{
		}
	}
}
