using System.Runtime.CompilerServices;
using App.Caching2;
using Elements.Parameters;
using Naming;
using NodeModel;
using PdfPages;

namespace Elements.Item {
	/// <summary>
	/// Item-kind entry with two slots: page and type name.
	/// </summary>
	internal class ItemElement : ParameterElement {
		internal static ParameterElement CreateFromPOS(SequenceNode pos) {
			if (pos.GetAnnotation() == null) {
				pos.SetAnnotation(new ItemElement(pos));
			}
			return (ItemElement)(object)pos.GetAnnotation();
		}

		protected ItemElement(SequenceNode a) : base(a) {
		}

		public static ItemElement Create(PageObject a) {
			// Type is set from the item key so reading the node back dispatches to this class.
			return new ItemElement(new SequenceNode(2)){Page = a, Type = NameWrapper.FromKey(CacheKey.FitB)};
		}

		[SpecialName]
		public override bool IsFitB() {
			return true;
		}
	}
}
