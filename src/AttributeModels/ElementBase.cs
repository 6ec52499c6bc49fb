namespace AttributeModels
{
	internal interface ElementBase
	{
		App.Tagging.PropertyListDictionary GetAttributeOwner();

		int? MCID { get; set; }

		/// <summary>
		/// String attributes of a structure element; each of them may hold null.
		/// </summary>
		string ActualText { get; set; }

		string Alt { get; set; }

		string Lang { get; set; }

		string Expansion { get; set; }
	}
}
