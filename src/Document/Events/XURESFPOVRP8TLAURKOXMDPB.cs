/*
 * Delegate type for callbacks that receive an IKidCollection.
 */
using StructureKidCollections;

namespace Document.Events
{
    internal delegate void KidsChangedHandler(IKidCollection kids);
}
