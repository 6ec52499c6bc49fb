namespace PdfStructureDict
{
	/// <summary>
	/// View of a pattern whose PatternType is 2, held as a plain dictionary.
	/// </summary>
	internal class StructDictItem : PdfStructureBase.StructItemBase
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

		public static StructDictItem CreateFromPOS(ObjectTree.TreeNode o)
		{
			// Cached on the dictionary, so one instance exists per dictionary.
			if (o.GetAnnotation() == null)
			{
				o.SetAnnotation(new StructDictItem(o));
			}
			return (StructDictItem)(object)o.GetAnnotation();
		}

		private StructDictItem(ObjectTree.TreeNode dictionary)
		{
			SetDictionary(dictionary);
		}
	}
}
