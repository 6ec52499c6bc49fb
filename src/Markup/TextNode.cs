/*
 * Wraps a ContentContainer as an ObjectWrapper whose resource state is a FilterList holding the
 * container's structure polygon. Detach, Copy and ReplaceChildren each return a one-item
 * ContentNodeList.
 */
using System.Runtime.CompilerServices;
using PdfTextLayout;
using Model;
using ObjectWrappers;
using ContentNodeLists;
using FilterCollections;

namespace Markup
{
	internal class TextNode : ObjectWrapper
	{
		internal TextNode(ContentContainer container)
		{
			SetContentNode(container);
			FilterList disposable = new FilterList();
			disposable.Add(container.GetStructure());
			SetResourceState(disposable);
		}

		public override ContentNodeList Detach()
		{
			// Takes the node out of its parent before returning it, so it needs a parent; on a
			// root node this throws.
			GetContentNode().GetParent().Remove(GetContentNode());
			ContentNodeList result = new ContentNodeList();
			result.Add(GetContentNode());
			return result;
		}

		public override ContentNodeList Copy()
		{
			ContentNodeList result = new ContentNodeList();
			ContentContainer container = new ContentContainer(GetContentNode().AsContainer().GetContext());
			// The new container shares this container's context and receives this container's
			// child nodes.
			container.AddRange(GetContentNode().AsContainer());
			result.Add(container);
			return result;
		}

		public override ContentNodeList ReplaceChildren(ContentNodeList source, ContentNodeList target)
		{
			// source is not read; this node is appended to target and also returned on its own.
			target.Add(GetContentNode());
			ContentNodeList result = new ContentNodeList();
			result.Add(GetContentNode());
			return result;
		}

		public override string UnicodeText
		{
			get
			{
				return GetContentNode().AsContainer().UnicodeText;
			}
		}
	}
}
