/*
 * Contract exposing a read-only kid collection, a settable document access and a check for
 * children.
 */
using DocumentAccess;
using StructureKidCollections;

namespace Document.Holders
{
    internal interface IDocumentHolder
    {
        IKidCollection Kids
        {
            get;
        }

        IDocumentAccess Document
        {
            get;
            set;
        }

        bool HasChildren();
    }
}
