/*
 * Declares a contract for types that expose a ResourceCollection that can be read and replaced.
 */
using ResourceModels;

namespace ResourceHolders
{
    internal interface IResourceHolder
    {
        ResourceCollection Resources { get; set; }
    }
}
