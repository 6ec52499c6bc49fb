/*
 * A structure child with a settable document and parent, status queries and access flags.
 */
namespace DocumentNodes
{
	internal interface StructureKid
	{
		DocumentAccess.IDocumentAccess Document { get; set; }

		bool IsAttached();

		bool IsRequired();

		bool IsHidden();

		AccessFlags.IPdfFlags GetAccessFlags();

		global::Document.Holders.IDocumentHolder Parent { get; set; }
	}
}
