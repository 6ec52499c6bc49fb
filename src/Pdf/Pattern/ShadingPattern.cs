/*
 * Wraps a plain dictionary node as a shading pattern. CreateFromPOS caches one wrapper per node in
 * its annotation, and ToDictionary returns the stored node viewed as a group.
 */
namespace Pdf.Pattern
{
	internal class ShadingPattern : PatternBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public ObjectTree.TreeNode ToDictionary()
		{
			return GetDictionary().AsGroup();
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetDictionary(ObjectTree.TreeNode dictionary)
		{
			base.SetDictionary(dictionary);
		}

		public static ShadingPattern CreateFromPOS(ObjectTree.TreeNode o)
		{
			if (o.GetAnnotation() == null)
			{
				o.SetAnnotation(new ShadingPattern(o));
			}
			return (ShadingPattern)(object)o.GetAnnotation();
		}

		private ShadingPattern(ObjectTree.TreeNode dictionary)
		{
			SetDictionary(dictionary);
		}
	}
}
