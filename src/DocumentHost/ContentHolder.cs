/*
 * Parses the host form XObject's content stream into a structure tree on demand, relays edits made
 * to that tree to registered callbacks, and writes the tree back into the host on Save. A null
 * content field means nothing is loaded. Content() and EnsureLoaded build the tree and subscribe
 * to its owner's ContentChanged event. Unload drops the tree and unsubscribes. Save re-encodes the
 * tree into the host's stream and drops it, so the next Content() call parses the newly stored
 * bytes.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using App.Items;
using App.Rendering.Tree;
using Buffers;
using ContainerMerging;
using Crypto.Core;
using FormXObjectHandlers;
using ContentInterpretation;
using Pdf.FormXObjects2;
using PdfContentParsing;
using PdfStructureTree;
using PdfTextLayout;
using Runtime;
using Serialization;

namespace DocumentHost
{
	internal class ContentHolder
	{
		/// <summary>
		/// Holds the registered callbacks, which OnChanged invokes; add and remove update it
		/// without a lock.
		/// </summary>
		private FormXObjectHandler changed;

		private StructureElement content;

		private readonly FormXObject host;

		[SpecialName]
		public void AddChangeCallback(FormXObjectHandler a)
		{
			FormXObjectHandler handler = changed;
			FormXObjectHandler value;
			// Compare-and-swap loop: the new value is stored only if the field still holds the
			// value read at the start; otherwise the loop retries with the fresher value, so a
			// concurrent add or remove is not lost.
			do
			{
				value = handler;
				FormXObjectHandler value2 = (FormXObjectHandler)SingletonHolder108.Invoke(value, a, SingletonHolder108.Instance);
				handler = Interlocked.CompareExchange(ref changed, value2, value);
			}
			while ((object)handler != value);
		}

		[SpecialName]
		public void RemoveChangeCallback(FormXObjectHandler a)
		{
			FormXObjectHandler handler = changed;
			FormXObjectHandler value;
			do
			{
				value = handler;
				// Same retry loop as AddChangeCallback, but combines with Instance2 in place of
				// Instance.
				FormXObjectHandler value2 = (FormXObjectHandler)SingletonHolder108.Invoke(value, a, SingletonHolder108.Instance2);
				handler = Interlocked.CompareExchange(ref changed, value2, value);
			}
			while ((object)handler != value);
		}

		public ContentHolder(FormXObject a)
		{
			StartupController.Initialize();
			host = a;
		}

		[SpecialName]
		public StructureElement Content()
		{
			// Loads the tree on first access, so callers never get null back from here.
			EnsureLoaded();
			return content;
		}

		[SpecialName]
		public FormXObject Host()
		{
			return host;
		}

		[SpecialName]
		public bool IsLoaded()
		{
			return content != null;
		}

		private void OnChanged()
		{
			// With no callbacks registered, nothing is called.
			this.changed?.Invoke(this);
		}

		public void EnsureLoaded()
		{
			// A null content field marks the not-loaded state, so repeated calls after a load do
			// no work.
			if (content == null)
			{
				ChunkedByteArray data = Host().GetValue();
				ItemList source = ContentStreamParser.ReadOperations(new ByteBuffer(data));
				ContentTreeBuilder builder = new ContentTreeBuilder(Host().Resources, Host().StructParents);
				// The interpreter feeds each parsed operation to the builder, which assembles the
				// tree that Document() returns.
				OperatorInterpreter.GetInstance().Process(source, builder);
				content = builder.Document();
				// Edits anywhere in the tree then raise this holder's callbacks through
				// HandleContentChanged.
				content.GetOwnerTree().ContentChanged += HandleContentChanged;
			}
		}

		private void HandleContentChanged(ContentContainer a, ContentContainer b)
		{
			OnChanged();
		}

		public void Unload()
		{
			if (content != null)
			{
				// Detaches from the same owner tree it subscribed to, so later edits to the
				// dropped tree no longer reach the callbacks.
				content.GetOwnerTree().ContentChanged -= HandleContentChanged;
				content = null;
			}
		}

		public void Save()
		{
			// Does nothing when the tree was never loaded or was already dropped, so the host's
			// bytes stay unchanged.
			if (content != null)
			{
				PdfRenderer.ContentStreamRenderer renderer = new PdfRenderer.ContentStreamRenderer();
				ItemList source = renderer.RenderPage(content, Host());
				// 65536 is only the starting size of the output buffer.
				ByteBuffer buffer = new ByteBuffer(65536);
				ContentStreamWriter destination = new ContentStreamWriter(buffer);
				OperatorInterpreter.GetInstance().Process(source, destination);
				Host().SetObjectId(buffer.ToChunkedArray());
				// Clearing the field means the next Content() reparses from the bytes just stored.
				content = null;
			}
		}
	}
}
