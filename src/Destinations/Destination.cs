using System.Runtime.CompilerServices;
using Model3;
using Tree.Core;

namespace Destinations {
	/// <summary>
	/// Base for destination wrappers (an explicit destination array, a name or a string);
	/// constructing one also registers it as its node's annotation.
	/// </summary>
	internal class Destination : PdfObject {
		protected Destination(TreeNode a) {
			SetDictionary(a);
			// Storing the wrapper here lets later lookups reuse it instead of building another.
			GetDictionary().SetAnnotation(this);
		}

		[SpecialName]
		public virtual bool IsArray() {
			return false;
		}

		[SpecialName]
		public virtual bool IsName() {
			return false;
		}

		[SpecialName]
		public virtual bool IsString() {
			return false;
		}
	}
}
