using System;
using System.Collections.Generic;
using System.Linq;

namespace ContentAccess {
	/// <summary>
	/// Generic resolver returning an untyped PdfObject for any key, chosen by the stored node's
	/// kind.
	/// </summary>
	internal class ObjectResolver : DictionaryBases.DictionaryBase {
		/// <summary>Create from a COS Dictionary.</summary>
		/// <param name="dict">The dictionary being wrapped.</param>
		internal static ObjectResolver CreateFromPOS(ObjectTree.TreeNode dict) { if (dict.GetAnnotation() == null) { dict.SetAnnotation(new ObjectResolver(dict)); } return (ObjectResolver)(dict.GetAnnotation());  }

		private ObjectResolver(ObjectTree.TreeNode dict) {
			SetDictionary(dict);
		}

		/// <summary>Obtain the value stored under the identified key.</summary>
		/// <param name="key">The key to look up.</param>
		public Model3.PdfObject ResolveValue(App.Caching2.CacheKey key) {
			// A missing key yields null rather than an exception.
			Tree.Core.TreeNode d = this.GetRootRecord().GetChild(key); if (d == null) { return null; }
			// List nodes become typed element lists; group nodes are handled by the next check.
			if (d.IsList()) { return TypedElements.TypedElementList.CreateFromPOS(d.AsList()); }
			if (d.IsGroup()) { return Pdf.Attributes.NodeItem.CreateFromPOS(d.AsGroup()); }
			// Any node that is neither a list nor a group throws, so callers must expect an
			// exception for other value kinds.
			throw new Exception("The result could not be determined."); 
		}

		/// <summary>Set the value stored under the identified key.</summary>
		/// <param name="key">The key to store the value under.</param>
		/// <param name="value">The value to store.</param>
		public void SetValue(App.Caching2.CacheKey key, Model3.PdfObject value) { this.GetRootRecord().AddChild(key, value.GetDictionary()); }

		/// <summary>Determines whether or not a value exists for the indicated key.</summary>
		/// <param name="key">The key to search for.</param>
		public bool ContainsKey(App.Caching2.CacheKey key) { return this.GetRootRecord().GetChild(key) != null; }
	}
}
