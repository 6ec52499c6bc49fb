namespace StructureKids
{
	/// <summary>
	/// Kid of a structure element: a child element (grouping), a marked-content reference
	/// (non-structural) or an annotation reference (placement). Extends the older kid contract,
	/// whose IsAttached, IsHidden, IsRequired and GetAccessFlags ask the same as IsGrouping,
	/// IsNonStructural, HasPlacement and GetNativeElement.
	/// </summary>
	internal interface StructureKid : DocumentNodes.StructureKid
	{
		bool IsGrouping();

		bool IsNonStructural();

		bool HasPlacement();

		/// <summary>
		/// The object that stands for this kid in the parent's K entry.
		/// </summary>
		KidKinds.IPdfFlags GetNativeElement();
	}
}
