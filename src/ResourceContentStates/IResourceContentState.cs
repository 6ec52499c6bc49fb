/*
 * Extends a content state source with getting and setting wrapped resources; null may be set.
 */
using ContentState;
using ObjectWrappers;
namespace ResourceContentStates
{
    internal interface IResourceContentState : IContentStateSource
    {
        ObjectWrappers.ObjectWrapper GetResources();
#nullable enable
        void SetResources(ObjectWrappers.ObjectWrapper? resources);
#nullable disable
    }
}
