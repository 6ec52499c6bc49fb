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

		MarkedContentModel.IMarkedContent GetMarkedContent(int mcid);

		/// <summary>
		/// Looks up by reference, where GetMarkedContent looks up by MCID.
		/// </summary>
		MarkedContentModel.IMarkedContent FindMarkedContent(MarkedContentRefs.MarkedContentRef reference);

		void SetKey(int key);

		void AssignStructParents(int? structParents);

		/// <summary>
		/// The content tree of the page or form; GetContentTree names the same tree.
		/// </summary>
		PdfTextLayout.ContentContainer GetOwnerTree();

		PdfTextLayout.ContentContainer GetContentTree();

		/// <summary>
		/// Looks up by MCID, like GetMarkedContent.
		/// </summary>
		MarkedContentModel.IMarkedContent FindMarkedContent(int mcid);

		MarkedContentModel.IMarkedContent FindMarkedContentById(int mcid);

		/// <summary>
		/// Registers an MCID in use; RegisterMcid is the same call.
		/// </summary>
		void AddMarkedId(int mcid);

		void RegisterMcid(int mcid);

		/// <summary>
		/// Releases an MCID; null is ignored. ReleaseMcid is the same call.
		/// </summary>
		void RemoveMarkedId(int? mcid);

		void ReleaseMcid(int? mcid);
	}
}
