namespace ParentTrees
{
	internal interface ConstraintHost
	{
		int GetNextKey();

		PdfTextLayout.ContentContainer GetOwner();

		/// <summary>
		/// Can be set through this property or through AssignStructParents.
		/// </summary>
		int? StructParents { get; set; }

		MarkedContentModel.MarkedContent2 GetMarkedContent(int mcid);

		/// <summary>
		/// Looks up by reference, where GetMarkedContent looks up by MCID.
		/// </summary>
		MarkedContentModel.MarkedContent2 FindMarkedContent(LEsHKo9mCCE9LmIInUJ.MarkedContentRef reference);

		void SetKey(int key);

		void AssignStructParents(int? structParents);
	}
}
