/*
 * Contract for objects that expose a settable ResourceCache as Resources; IPageObject inherits it.
 */
namespace PageResources
{
    internal interface IResourceHolder
    {
        App.Document.ResourceCache Resources { get; set; }
    }
}
