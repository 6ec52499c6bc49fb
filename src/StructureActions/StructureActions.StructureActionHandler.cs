/*
 * Delegate for handlers that receive one TaggedElement and return nothing.
 */
using Tagging;
namespace StructureActions
{
    internal delegate void StructureActionHandler(Tagging.TaggedElement structure);
}
