/*
 * Pairs a fixed kind with a value and a cipher transform owner that can both be replaced later;
 * the shorter constructors chain to the full one with null for what they omit, and it stores both
 * through the setters.
 */
using Crypto.Cipher;
using ObjectTree;
using Symbols;

namespace Bindings
{
	internal class DeclarationNode
	{
		private CipherTransform owner;

		private readonly ElementKind name;

		private TreeNode value;

		public DeclarationNode(ElementKind name)
			: this(name, null, null)
		{
		}

		public DeclarationNode(ElementKind name, TreeNode value)
			: this(name, value, null)
		{
		}

		public DeclarationNode(ElementKind name, TreeNode value, CipherTransform owner)
		{
			this.name = name;
			SetOwner(owner);
			SetValue(value);
		}

		public CipherTransform GetOwner()
		{
			return owner;
		}

		public void SetOwner(CipherTransform owner)
		{
			this.owner = owner;
		}

		public ElementKind Name => name;

		public TreeNode GetValue()
		{
			return value;
		}

		public void SetValue(TreeNode value)
		{
			this.value = value;
		}
	}
}
