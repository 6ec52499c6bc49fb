/*
 * Wraps a tree node as a document structure element and keeps it in step with that node.
 * CreateFromPOS caches the wrapper as the node's annotation, so each node maps to one wrapper
 * instance. While the element is alive, it listens to the node's Changed event and to the list
 * held under K, and it raises OnChanged for edits to either. The properties read and write single
 * named entries of the node. CreateItem turns each entry of the children list into a typed kid.
 * Dispose detaches the listeners.
 */
using System;
using System.Text;

namespace PdfStructure
{
	internal class StructureElement : PdfModel.NodeBase, KidKinds.IPdfFlags, System.IDisposable
	{
		/// <summary>
		/// The annotation is the cache, so the constructor and its handler wiring run only on the
		/// first call for a given node. Later calls cast and return the stored wrapper.
		/// </summary>
		public static StructureElement CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if ( dict.GetAnnotation() == null )
			{
				dict.SetAnnotation( new StructureElement(dict));
			}
			return (StructureElement) dict.GetAnnotation();
		}
		/// <summary>
		/// Starts from a fresh empty node and stores a as the S entry, so for example "Table" makes
		/// StructureType read back as that name. It then makes the node create its context before
		/// the element is returned.
		/// </summary>
		public static StructureElement CreateNamed(string a)
		{
			StructureElement o = CreateFromPOS(new ObjectTree.TreeNode());
			o.StructureType = Naming.NameWrapper.FromString(a);
			o.GetDictionary().GetOrCreateContext();
			return o;
		}
		/// <summary>
		/// Private, so elements are built through CreateFromPOS and stay tied to their node's
		/// annotation.
		/// </summary>
		private StructureElement(ObjectTree.TreeNode a) : base()
		{
			SetDictionary(a);
			GetRootRecord().Changed += new DictionaryHandlers.DictionaryHandler(OnDictionaryChanged);
			// Only listens to K when it is present and is a list. If it is absent here,
			// OnDictionaryChanged attaches the listener once it is set.
			if ( GetRootRecord().GetChild(App.Caching2.CacheKey.K) != null && GetRootRecord().GetChild(App.Caching2.CacheKey.K).IsList())
			{
				GetRootRecord().GetChild(App.Caching2.CacheKey.K).AsList().AddChangedHandler( new ArrayHandlers.ListChangeListener(OnListChanged));
			}
		}

		/// <summary>
		/// Every list edit is forwarded as a change of the whole element, whatever index b it
		/// reports.
		/// </summary>
		private void OnListChanged(NodeModel.SequenceNode a, int b)
		{
			OnChanged();
		}
		
		/// <summary>
		/// Only a change to the K entry matters here. Changes to other keys raise no
		/// notification from this handler.
		/// </summary>
		private void OnDictionaryChanged(ObjectTree.TreeNode a, App.Caching2.CacheKey b)
		{
			if ( b == App.Caching2.CacheKey.K )
			{
				// If K was replaced by a new list, listen to that list so later edits to it
				// still raise OnChanged.
				if ( GetRootRecord().GetChild(App.Caching2.CacheKey.K) != null && GetRootRecord().GetChild(App.Caching2.CacheKey.K).IsList()) { GetRootRecord().GetChild(App.Caching2.CacheKey.K).AsList().AddChangedHandler( new ArrayHandlers.ListChangeListener(OnListChanged)); }
				OnChanged();
			}
		}
		public Naming.NameWrapper Type
		{
			get
			{
				// Null is returned when GetName finds no Type entry.
				PdfNames.PdfName o = GetRootRecord().GetName(App.Caching2.CacheKey.Type);
				if ( o != null )
				{
					return Naming.NameWrapper.CreateFromPOS(o);
				}
				return null;
			} set {
				// The setter stores the wrapper's underlying node. A null value passes null to
				// SetChild for Type.
				GetRootRecord().SetChild( App.Caching2.CacheKey.Type, value?.GetDictionary());
			}
        }
		public Naming.NameWrapper StructureType
		{
			get
			{
				// S holds the structure type. CreateNamed fills it at creation.
				PdfNames.PdfName o = GetRootRecord().GetName(App.Caching2.CacheKey.S);
				if ( o != null )
				{
					return Naming.NameWrapper.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.S, value?.GetDictionary());
			}
        }
		public PdfModel.NodeBase Parent
		{
			get
			{
				ObjectTree.TreeNode o = GetRootRecord().GetNode(App.Caching2.CacheKey.P);
				if ( o != null )
				{
					// The P node is wrapped through the base NodeBase factory, so callers receive
					// the base type rather than a StructureElement.
					return PdfModel.NodeBase.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.P, value?.GetDictionary());
			}
        }
		public App.Text.TextBinding ID
		{
			get
			{
				// Reads the Id entry as a string node and wraps it as text, or returns null when
				// absent.
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.Id);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.Id, value?.GetDictionary());
			}
        }
		public PdfPages.PageObject Page
		{
			get
			{
				// Pg names the page the element belongs to.
				ObjectTree.TreeNode o = GetRootRecord().GetNode(App.Caching2.CacheKey.Pg);
				if ( o != null )
				{
					return PdfPages.PageObject.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.Pg, value?.GetDictionary());
			}
        }
		/// <summary>
		/// Maps one entry of the children list to a typed item. An integer becomes an integer
		/// object. A group with no Type, or with Type StructElem, becomes a nested element.
		/// MCR and OBJR groups get their own wrappers. Any other type, and any
		/// non-integer non-group entry, throws.
		/// </summary>
		override protected KidKinds.IPdfFlags CreateItem(Tree.Core.TreeNode a)
		{
			// Integers are tested before groups, so an integer entry never reaches the Type lookup
			// below.
			if ( a.IsInteger())
			{
				return Pdf.Primitives.PdfIntegerObject.CreateFromPOS(a.AsInteger());
			}
			if ( a.IsGroup() )
			{
				ObjectTree.TreeNode o = a.AsGroup();
				PdfNames.PdfName p = o.GetName(App.Caching2.CacheKey.Type);
				// A group without any Type entry counts as a nested element. For example, a kid
				// holding only S and K is returned through CreateFromPOS and shares its cached
				// wrapper.
				if  ( p == null || p.Symbol == App.Caching2.CacheKey.StructElem)
				{
					return CreateFromPOS(o);
				}
				if ( p.Symbol == App.Caching2.CacheKey.MCR )
				{
					return PdfStructureElements.PdfStructureElement.CreateFromPOS(o);
				}
				if ( p.Symbol == App.Caching2.CacheKey.OBJR  )
				{
					return StructureKids.ObjectReferenceDictionary.CreateFromPOS(o);
				}
				// A group whose Type is set but is not StructElem, MCR or OBJR throws with the
				// same message as a non-group entry.
				throw new System.Exception( ResourceKeyProvider.StringLookup.GetMessage(0x125F2));
			}
			throw new System.Exception(  ResourceKeyProvider.StringLookup.GetMessage(0x125F2) );
		}
		public App.Text.TextBinding Lang
		{
			get
			{
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.Lang);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.Lang, value?.GetDictionary());
			}
        }
		public App.Text.TextBinding Alt
		{
			get
			{
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.Alt);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.Alt, value?.GetDictionary());
			}
        }
		public App.Text.TextBinding Expansion
		{
			get
			{
				// Expansion is stored under the E key, not under its own name.
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.E);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.E, value?.GetDictionary());
			}
        }
		public App.Text.TextBinding ActualText
		{
			get
			{
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.ActualText);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.ActualText, value?.GetDictionary());
			}
        }
		public App.Text.TextBinding Title
		{
			get
			{
				Payloads.BlobNode o = GetRootRecord().GetString(App.Caching2.CacheKey.Title);
				if ( o != null )
				{
					return App.Text.TextBinding.CreateFromPOS(o);
				}
				return null;
			} set {
				GetRootRecord().SetChild( App.Caching2.CacheKey.Title, value?.GetDictionary());
			}
        }
		/// <summary>
		/// These explicit implementations are reached only through IPdfFlags. They make the element
		/// report itself as the array kind and as no other kind.
		/// </summary>
		bool KidKinds.IPdfFlags.IsArray()
		{
			return true;
		}
		bool KidKinds.IPdfFlags.IsDictionary()
		{
			return false;
		}
		bool KidKinds.IPdfFlags.IsName()
		{
			return false;
		}
		bool KidKinds.IPdfFlags.IsInteger()
		{
			return false;
		}

		public void Dispose()
		{
			// Removing with a new delegate instance works for this event because C# delegates
			// compare equal when their target and method match.
			GetRootRecord().Changed -= new DictionaryHandlers.DictionaryHandler(OnDictionaryChanged);
			// Only the list currently under K is detached, matching the check used when attaching.
			if ( GetRootRecord().GetChild(App.Caching2.CacheKey.K) != null && GetRootRecord().GetChild(App.Caching2.CacheKey.K).IsList())
			{
				GetRootRecord().GetChild(App.Caching2.CacheKey.K).AsList().RemoveChangedHandler( new ArrayHandlers.ListChangeListener(OnListChanged));
			}
			SharedStateHolder77.Invoke(this, SharedStateHolder77.Secondary);
		}
	}
}
