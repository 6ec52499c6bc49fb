/*
 * Wraps a page-source stream as a content stream. CreateFromPOS caches the wrapper on the source,
 * so repeated calls return the same instance.
 */
namespace Streams
{
    internal class ContentStream : StreamWrappers.StreamBackedObject
    {
        internal static ContentStream CreateFromPOS(Pages.IPageSource stream)
        {
            if (stream.GetWrapper() == null)
            {
                stream.SetWrapper(new ContentStream(stream));
            }

            return (ContentStream)stream.GetWrapper();
        }

        private ContentStream(Pages.IPageSource a)
        {
            Initialize(a);
        }
    }
}
