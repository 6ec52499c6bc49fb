namespace App.Tagging
{
	internal interface IPropertyList
	{
		PropertyListDictionary GetAttributeOwner();

		int? MCID { get; set; }

		/// <summary>
		/// String entries of a marked-content property list; each of them may hold null.
		/// </summary>
		string ActualText { get; set; }

		string Alt { get; set; }

		string Lang { get; set; }

		string Expansion { get; set; }
	}
}
