/*
 * Reads and edits a resource dictionary in two steps: it looks up a category sub-dictionary under
 * a fixed key in the root record, then the entry under the caller's key inside that
 * sub-dictionary. Getters never create anything and return null when either level is missing.
 * Setters create the category container on first use and then store the value's underlying node.
 * Clear methods empty a container but do not remove it. Each wrapper is cached as its node's
 * annotation, so repeated CreateFromPOS calls on one node return the same object.
 */
namespace PageResources
{
	/// <summary>
	/// Typed view over a resource dictionary whose named sub-dictionaries (ExtGState, ColorSpace,
	/// Pattern, Shading, XObject, Font, Properties) and ProcSet name array are read, written and
	/// cleared through paired Get, Set and Clear methods.
	/// </summary>
	internal class ResourceDictionary : DictionaryBases.DictionaryBase
	{
		/// <summary>
		/// If the node already has a wrapper, that wrapper is returned; otherwise one is built and
		/// attached, so two calls on the same node give the same instance. If the annotation holds
		/// a different type, the cast fails.
		/// </summary>
		internal static ResourceDictionary CreateFromPOS(ObjectTree.TreeNode dict)
		{
			if (dict.GetAnnotation() == null)
			{
				dict.SetAnnotation(new ResourceDictionary(dict));
			}
			return (ResourceDictionary)(object)dict.GetAnnotation();
		}

		/// <summary>
		/// Starts from a new childless node, so every getter returns null and GetProcSetCount
		/// returns 0 until a setter adds a category.
		/// </summary>
		public static ResourceDictionary CreateEmpty()
		{
			ObjectTree.TreeNode internalDict = new ObjectTree.TreeNode();
			return CreateFromPOS(internalDict);
		}

		private ResourceDictionary(ObjectTree.TreeNode dict)
		{
			Runtime.StartupController.Initialize();
			SetDictionary(dict);
		}

		/// <summary>
		/// Returns null both when the ExtGState dictionary is absent and when the key is missing; it
		/// never creates anything.
		/// </summary>
		public Pdf.GraphicsState.ExtGStateDictionary GetExtGState(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ExtGState);
			if (dict == null)
			{
				return null;
			}
			ObjectTree.TreeNode o = dict.GetNode(key);
			if (o != null)
			{
				return Pdf.GraphicsState.ExtGStateDictionary.CreateFromPOS(o);
			}
			return null;
		}

		/// <summary>
		/// Creates the ExtGState dictionary on first use, so a Set on empty resources works without a
		/// prior setup step.
		/// </summary>
		public void SetExtGState(App.Caching2.CacheKey key, Pdf.GraphicsState.ExtGStateDictionary value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ExtGState);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.ExtGState, dict);
			}
			// value must not be null, because its GetDictionary is called.
			dict.SetChild(key, value.GetDictionary());
		}

		/// <summary>
		/// Empties the ExtGState dictionary but leaves it in place; does nothing when it was never
		/// created.
		/// </summary>
		public void ClearExtGState()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ExtGState);
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		public ColorSpaceObjects.ColorSpaceObject GetColorSpace(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ColorSpace);
			if (dict == null)
			{
				return null;
			}
			// The entry is read through GetChild rather than GetNode, so the color space factory
			// receives the stored node whatever its kind.
			Tree.Core.TreeNode o = dict.GetChild(key);
			if (o != null)
			{
				return ColorSpaceObjects.ColorSpaceObject.CreateFromPOS(o);
			}
			return null;
		}

		public void SetColorSpace(App.Caching2.CacheKey key, ColorSpaceObjects.ColorSpaceObject value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ColorSpace);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.ColorSpace, dict);
			}
			dict.SetChild(key, value.GetDictionary());
		}

		public void ClearColorSpace()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.ColorSpace);
			// The empty ColorSpace container stays in place, so a later SetColorSpace reuses it
			// instead of creating a new one.
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		public Pdf.Pattern.PatternBase GetPattern(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Pattern);
			if (dict == null)
			{
				return null;
			}
			// As with color spaces, the entry is passed to PatternBase.CreateFromPOS as a generic
			// node.
			Tree.Core.TreeNode o = dict.GetChild(key);
			if (o != null)
			{
				return Pdf.Pattern.PatternBase.CreateFromPOS(o);
			}
			return null;
		}


		/// <summary>
		/// Unlike SetExtGState, the stored child is the result of GetOrCreateContext on the value's
		/// dictionary, not the dictionary itself.
		/// </summary>
		public void SetPattern(App.Caching2.CacheKey key, Pdf.Pattern.PatternBase value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Pattern);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.Pattern, dict);
			}
			dict.SetChild(key, value.GetDictionary().GetOrCreateContext());
		}

		public void ClearPattern()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Pattern);
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		public Pdf.Shading.ShadingBase GetShading(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Shading);
			if (dict == null)
			{
				return null;
			}
			Tree.Core.TreeNode o = dict.GetChild(key);
			if (o != null)
			{
				// ShadingBase.CreateFromPOS throws instead of returning null if the entry is
				// neither a dictionary nor a stream, has no ShadingType, or has a ShadingType
				// outside 1 to 7. So GetShading returns null only for missing entries.
				return Pdf.Shading.ShadingBase.CreateFromPOS(o);
			}
			return null;
		}

		public void SetShading(App.Caching2.CacheKey key, Pdf.Shading.ShadingBase value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Shading);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.Shading, dict);
			}
			// GetOrCreateContext is called here only for its effect. Its result is discarded and
			// the dictionary itself is stored, which differs from SetPattern and SetFont.
			value.GetDictionary().GetOrCreateContext();
			dict.SetChild(key, value.GetDictionary());
		}

		public void ClearShading()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Shading);
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		public Pdf.XObjects.XObject GetXObject(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.XObject);
			if (dict == null)
			{
				return null;
			}
			// XObject entries are read as encoded streams, unlike most other categories, which are
			// read as dictionaries.
			PdfEncodedStreams.PdfEncodedStream o = dict.GetStream(key);
			if (o != null)
			{
				return Pdf.XObjects.XObject.CreateFromPOS(o);
			}
			return null;
		}

		public void SetXObject(App.Caching2.CacheKey key, Pdf.XObjects.XObject value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.XObject);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.XObject, dict);
			}
			dict.SetChild(key, value.GetDictionary());
		}

		public void ClearXObject()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.XObject);
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		public PdfFontBases.PdfFontBase GetFont(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Font);
			if (dict == null)
			{
				return null;
			}
			// Fonts are read with GetNode, as ExtGState and Properties entries are, so
			// PdfFontBase.CreateFromPOS receives an ObjectTree.TreeNode.
			ObjectTree.TreeNode o = dict.GetNode(key);
			if (o != null)
			{
				return PdfFontBases.PdfFontBase.CreateFromPOS(o);
			}
			return null;
		}

		public void SetFont(App.Caching2.CacheKey key, PdfFontBases.PdfFontBase value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Font);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.Font, dict);
			}
			// As in SetPattern, the stored child is the GetOrCreateContext result of the font's
			// dictionary.
			dict.SetChild(key, value.GetDictionary().GetOrCreateContext());
		}

		public void ClearFont()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Font);
			// Example: SetFont(k, f) on empty resources creates the Font container and stores f,
			// and GetFont(k) then returns a wrapper. After ClearFont, GetFont(k) returns null,
			// while the empty Font container remains.
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}

		/// <summary>
		/// Returns null, if the array is not defined.
		/// </summary>
		public Naming.NameWrapper GetProcSet(int index)
		{
			// The ProcSet list is an array, so lookup is by position rather than by key.
			NodeModel.SequenceNode o = GetRootRecord().GetArray(App.Caching2.CacheKey.ProcSet);
			if (o == null)
			{
				return null;
			}
			// No bounds check is made here, so an index outside the array is handled however
			// GetNameChild handles it. A null child gives a null result.
			PdfNames.PdfName o2 = o.GetNameChild(index);
			if (o2 != null)
			{
				return Naming.NameWrapper.CreateFromPOS(o2);
			}
			return null;
		}

		public void AddProcSet(Naming.NameWrapper value)
		{
			NodeModel.SequenceNode a = GetRootRecord().GetArray(App.Caching2.CacheKey.ProcSet);
			if (a == null)
			{
				a = new NodeModel.SequenceNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.ProcSet, a);
			}
			// The name is appended without checking for an existing entry, so adding the same name
			// twice leaves it in the array twice and raises GetProcSetCount by two.
			a.Add(value.GetDictionary());
		}

		public void ClearProcSets()
		{
			NodeModel.SequenceNode a = GetRootRecord().GetArray(App.Caching2.CacheKey.ProcSet);
			if (a != null)
			{
				// The array is emptied but kept, so GetProcSetCount returns 0 afterwards and the
				// next AddProcSet reuses it.
				a.Clear();
			}
		}

		/// <summary>
		/// Returns 0, if no array is defined.
		/// </summary>
		public int GetProcSetCount()
		{
			NodeModel.SequenceNode array = GetRootRecord().GetArray(App.Caching2.CacheKey.ProcSet);
			if (array == null)
			{
				return 0;
			}
			return array.Count;
		}

		public App.Tagging.PropertyListDictionary GetProperties(App.Caching2.CacheKey key)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Properties);
			if (dict == null)
			{
				return null;
			}
			ObjectTree.TreeNode o = dict.GetNode(key);
			if (o != null)
			{
				return App.Tagging.PropertyListDictionary.CreateFromPOS(o);
			}
			return null;
		}

		public void SetProperties(App.Caching2.CacheKey key, App.Tagging.PropertyListDictionary value)
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Properties);
			if (dict == null)
			{
				dict = new ObjectTree.TreeNode();
				GetRootRecord().SetChild(App.Caching2.CacheKey.Properties, dict);
			}
			// Properties entries are stored as the value's dictionary, the same as ExtGState,
			// ColorSpace, Shading and XObject entries.
			dict.SetChild(key, value.GetDictionary());
		}

		public void ClearProperties()
		{
			ObjectTree.TreeNode dict = GetRootRecord().GetNode(App.Caching2.CacheKey.Properties);
			if (dict != null)
			{
				dict.ClearChildren();
			}
		}
	}
}
