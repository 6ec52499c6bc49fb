namespace Pdf.Shading
{
	/// <summary>
	/// Base of the seven shading types; the ShadingType entry selects the concrete class.
	/// </summary>
	internal abstract class ShadingBase : Model3.PdfObject
	{
		/// <summary>
		/// used to get the dictionary with the children
		/// as this is not a fixed list of names, it must be a polymorphic method
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public abstract ObjectTree.TreeNode GetStore();

		/// <summary>
		/// Builds the subclass once per node and caches it as the annotation; later calls skip all
		/// checks and return the cached object.
		/// </summary>
		internal static ShadingBase CreateFromPOS(Tree.Core.TreeNode o)
		{
			if (o.GetAnnotation() == null)
			{
				// Only dictionaries and streams can hold a shading; anything else throws.
				if (!o.IsGroup() && !o.IsKeyed())
				{
					throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 175074172));
				}
				// For a stream node, ShadingType is read from the stream's own dictionary.
				ObjectTree.TreeNode dict = (!o.IsKeyed()) ? o.AsGroup() : o.AsKeyed().GetStreamDictionary();
				PdfIntegers.PdfInteger name = dict.GetInteger(App.Caching2.CacheKey.ShadingType);
				if (name == null)
				{
					throw new System.Exception(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410638887));
				}
				int i = name.GetIntValue();
				// Kinds 1 to 3 wrap a dictionary and 4 to 7 wrap a stream, so a ShadingType that does not
				// match the node's shape reaches the wrong cast.
				switch (i)
				{
				case 1:
					return App.Scripting.ScriptBinding.CreateFromPOS(o.AsGroup());
				case 2:
					return ShapeElements.ShapeNode.CreateFromPOS(o.AsGroup());
				case 3:
					return App.Input.InputBinding.CreateFromPOS(o.AsGroup());
				case 4:
					return ContainerElements.ContainerNode.CreateFromPOS(o.AsKeyed());
				case 5:
					return App.Rendering2.RenderBinding.CreateFromPOS(o.AsKeyed());
				case 6:
					return ValueElements.ValueNode.CreateFromPOS(o.AsKeyed());
				case 7:
					return App.Audio.AudioBinding.CreateFromPOS(o.AsKeyed());
				}
				// Any ShadingType outside 1 to 7 throws with the value in the message.
				string message = ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673446014);
				int name2 = name.GetIntValue();
				throw new System.Exception(SingletonHolder101.CreateBandTemplate(message, SingletonHolder095.Invoke(ref name2, SingletonHolder095.Instance2), SingletonHolder101.Instance4));
			}
			return (ShadingBase)(object)o.GetAnnotation();
		}

		public PdfGeometry.TransformMatrix BBox
		{
			get
			{
				NodeModel.SequenceNode array = GetStore().GetArray(App.Caching2.CacheKey.BBox);
				if (array != null)
				{
					return PdfGeometry.TransformMatrix.CreateFromPOS(array);
				}
				return null;
			}
			set
			{
				// Setting null passes null to SetChild.
				GetStore().SetChild(App.Caching2.CacheKey.BBox, value?.GetDictionary());
			}
		}

		protected ShadingBase()
		{
			Runtime.StartupController.Initialize();
		}
	}
}
