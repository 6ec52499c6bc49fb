using ContentState;
using ObjectWrappers;
namespace dWKeg1vz2xmR66ITR3M
{
    /// <summary>
    /// Content state source whose resource dictionary can be read and replaced.
    /// </summary>
    internal interface IResourceContentState : IContentStateSource
    {
        ObjectWrappers.ObjectWrapper GetResources();
#nullable enable
        /// <summary>
        /// Null clears the resources.
        /// </summary>
        void SetResources(ObjectWrappers.ObjectWrapper? resources);
#nullable disable
    }
}
