/*
 * Callback type that receives two ContentContainer values, container then source, and returns
 * nothing.
 */
using PdfTextLayout;

namespace ContainerMerging
{
	internal delegate void ContainerMergeHandler(ContentContainer container, ContentContainer source);
}
