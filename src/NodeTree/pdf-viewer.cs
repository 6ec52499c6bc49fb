/*
 * Describes three independent pieces of PDF-related data handling. The first is an abstract
 * contract for tree nodes holding child nodes and key/value pairs. The second is an immutable PDF
 * version value with equality, hashing and ordering built on its major and minor numbers. The
 * third is a wrapper that exposes a window-options object as nullable booleans and a page-mode
 * enum, where null stands for an absent entry. The version and viewer types share no state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Caching2;
using App.Errors;
using Model3;
using Naming;
using PageModes;
using PdfBooleans;
using PdfFunctions;
using PdfNames;
using Viewer.Window;


namespace NodeTree
{
	/// <summary>
	/// Abstract node contract that keeps two indexed collections. One holds child nodes, reached
	/// through the Kid methods, and the other holds key/value pairs, reached through the Pair
	/// methods. Subclasses decide the storage and bounds checks.
	/// </summary>
	internal abstract class TreeNode<TKey>
	{
		public abstract void AddKid(TreeNode<TKey> obj);

		public abstract int Count { get; }

		public abstract void InsertKidAt(int index, TreeNode<TKey> kid);

		public abstract void RemoveKidAt(int index);

		public abstract TreeNode<TKey> GetKidAt(int index);

		public abstract void SetKidAt(int index, TreeNode<TKey> kid);

		public abstract void DeleteKids();

		public abstract void Reset();

		public abstract int Capacity { get; }

		/// <summary>
		/// Pairs map a TKey to a Tree.Core.TreeNode, which is a different type from this generic
		/// node.
		/// </summary>
		public abstract void AddPair(KeyValuePair<TKey, Tree.Core.TreeNode> element);

		public abstract void InsertPairAt(int index, KeyValuePair<TKey, Tree.Core.TreeNode> element);

		public abstract void RemovePairAt(int index);

		public abstract KeyValuePair<TKey, Tree.Core.TreeNode> GetPairAt(int index);

		public abstract void SetPairAt(int index, KeyValuePair<TKey, Tree.Core.TreeNode> element);

		public abstract void ClearPairs();

		public abstract void Flatten();

		public abstract TKey Key { get; set; }

		public abstract TKey Value { get; set; }
	}
}
namespace VersionNumbers
{
	/// <summary>
	/// Immutable version identified only by its major and minor numbers. Two instances with equal
	/// numbers compare equal even when they are not the same reference.
	/// </summary>
	internal class PdfVersion : IEqualityComparer<PdfVersion>, IComparable<PdfVersion>
	{
		/// <summary>
		/// Shared instances for the known versions. Code can compare against these rather than
		/// constructing new ones.
		/// </summary>
		public static readonly PdfVersion Version1_0 = new PdfVersion(1, 0);
		public static readonly PdfVersion Version1_1 = new PdfVersion(1, 1);
		public static readonly PdfVersion Version1_2 = new PdfVersion(1, 2);
		public static readonly PdfVersion Version1_3 = new PdfVersion(1, 3);
		public static readonly PdfVersion Version1_4 = new PdfVersion(1, 4);
		public static readonly PdfVersion Version1_5 = new PdfVersion(1, 5);
		public static readonly PdfVersion Version1_6 = new PdfVersion(1, 6);
		public static readonly PdfVersion Version1_7 = new PdfVersion(1, 7);
		public static readonly PdfVersion Version1_8 = new PdfVersion(1, 8);
		public static readonly PdfVersion Version2_0 = new PdfVersion(2, 0);
		/// <summary>
		/// Display text built once in the constructor from major and minor. It backs both
		/// GetNameBytes and ToLabel.
		/// </summary>
		private readonly string name;
		private readonly int major;
		private readonly int minor;

		/// <summary>
		/// EqualityComparer.Default handles null before calling the Equals(object) override. Two
		/// nulls are equal, and one null against an instance is not.
		/// </summary>
		public static bool operator ==(PdfVersion left, PdfVersion right)
		{
			return EqualityComparer<PdfVersion>.Default.Equals(left, right);
		}

		public static bool operator !=(PdfVersion left, PdfVersion right)
		{
			return !EqualityComparer<PdfVersion>.Default.Equals(left, right);
		}

		/// <summary>
		/// Comparer.Default routes to CompareTo and orders null below any instance. This holds for
		/// all four ordering operators.
		/// </summary>
		public static bool operator <(PdfVersion left, PdfVersion right)
		{
			return Comparer<PdfVersion>.Default.Compare(left, right) < 0;
		}

		public static bool operator >(PdfVersion left, PdfVersion right)
		{
			return Comparer<PdfVersion>.Default.Compare(left, right) > 0;
		}

		public static bool operator <=(PdfVersion left, PdfVersion right)
		{
			return Comparer<PdfVersion>.Default.Compare(left, right) <= 0;
		}

		public static bool operator >=(PdfVersion left, PdfVersion right)
		{
			return Comparer<PdfVersion>.Default.Compare(left, right) >= 0;
		}

		internal PdfVersion(int major, int minor)
		{
			this.major = major;
			this.minor = minor;
			// The text comes from a looked-up resource string formatted with major and minor. Each
			// construction pays for that lookup, so the static instances avoid repeating it.
			name = HeaderHolder.Invoke(ResourceKeyProvider.StringLookup.GetMessage(-701625477 ^ -701570653), major, minor, HeaderHolder.Secondary);
		}

		[SpecialName]
		public int Major()
		{
			return major;
		}

		[SpecialName]
		public int Minor()
		{
			return minor;
		}

		[SpecialName]
		internal byte[] GetNameBytes()
		{
			return ByteEncoding.Invoke(GlyphHolder.Invoke(GlyphHolder.Slot1), name, ByteEncoding.Handler);
		}

		public PdfName ToLabel()
		{
			return new PdfName(name);
		}

		/// <summary>
		/// Compares numbers only. The caller must pass a non-null PdfVersion.
		/// </summary>
		protected bool IsSameVersion(PdfVersion other)
		{
			if (Major() == other.Major())
			{
				return Minor() == other.Minor();
			}
			return false;
		}

		/// <summary>
		/// Null and same-reference cases are settled first. The ComparisonHolder check can reject
		/// obj before the cast, so the cast only runs when that check returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if ((object)this == obj)
			{
				return true;
			}
			if (ComparisonHolder.Invoke(ObjectConverter.Invoke(obj, ObjectConverter.First), ObjectConverter.Invoke(this, ObjectConverter.Second), ComparisonHolder.Handler))
			{
				return false;
			}
			return IsSameVersion((PdfVersion)obj);
		}

		/// <summary>
		/// Multiplication binds before XOR. For version 1.7 this gives 397 ^ 7 = 394, and for 2.0
		/// it gives 794.
		/// </summary>
		public override int GetHashCode()
		{
			return Major() * 397 ^ Minor();
		}

		/// <summary>
		/// The first x == y goes through the == operator and so through Equals(object). Two nulls
		/// therefore return true here before the explicit null test.
		/// </summary>
		public bool Equals(PdfVersion x, PdfVersion y)
		{
			if (x == y)
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}
			if (ComparisonHolder.Invoke(ObjectConverter.Invoke(x, ObjectConverter.First), ObjectConverter.Invoke(y, ObjectConverter.First), ComparisonHolder.Handler))
			{
				return false;
			}
			if (x.Major() == y.Major())
			{
				return x.Minor() == y.Minor();
			}
			return false;
		}

		public int GetHashCode(PdfVersion version)
		{
			return DispatchHolder.Invoke(version, DispatchHolder.Slot19);
		}

		/// <summary>
		/// Equal versions return 0, and a null other returns 1, so any instance sorts after null.
		/// Otherwise the major step's non-zero result decides, for example 2.0 after 1.7. Only on a
		/// major tie is the minor step used, for example 1.4 before 1.7.
		/// </summary>
		public int CompareTo(PdfVersion other)
		{
			if (this == other)
			{
				return 0;
			}
			if (other == null)
			{
				return 1;
			}
			int result;
			int value = Major();
			result = SharedStateHolder60.Invoke(ref value, other.Major(), SharedStateHolder60.Instance);
			if (result != 0)
			{
				return result;
			}
			value = Minor();
			return SharedStateHolder60.Invoke(ref value, other.Minor(), SharedStateHolder60.Instance);
		}
	}
}
namespace ViewerPreferences
{
	/// <summary>
	/// Typed view over a WindowOptions object. Every property reads and writes the wrapped object
	/// directly, so changes made through the wrapper are seen by other holders of the same options.
	/// </summary>
	internal class ViewerPreferencesWrapper
	{
		private readonly WindowOptions dictionary;

		public static ViewerPreferencesWrapper GetFromCatalog()
		{
			return Wrap(WindowOptions.CreateDefault());
		}

		/// <summary>
		/// Caches the wrapper in the options' tag on first use. Later calls with the same options
		/// return that same wrapper instead of creating another.
		/// </summary>
		public static ViewerPreferencesWrapper Wrap(WindowOptions options)
		{
			if (options.GetTag() == null)
			{
				options.SetTag(new ViewerPreferencesWrapper(options));
			}
			return (ViewerPreferencesWrapper)options.GetTag();
		}

		private ViewerPreferencesWrapper(WindowOptions options)
		{
			dictionary = options;
		}

		[SpecialName]
		public WindowOptions Dictionary()
		{
			return dictionary;
		}

		/// <summary>
		/// Each boolean property follows one pattern. A missing entry reads as null, and assigning
		/// null clears the entry rather than storing false.
		/// </summary>
		public bool? HideToolbar
		{
			get
			{
				if (Dictionary().HideToolbar != null)
				{
					return Dictionary().HideToolbar.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().HideToolbar = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		public bool? HideMenubar
		{
			get
			{
				if (Dictionary().HideMenubar != null)
				{
					return Dictionary().HideMenubar.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().HideMenubar = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		public bool? HideWindowUI
		{
			get
			{
				if (Dictionary().HideWindowUI != null)
				{
					return Dictionary().HideWindowUI.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().HideWindowUI = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		public bool? FitWindow
		{
			get
			{
				if (Dictionary().FitWindow != null)
				{
					return Dictionary().FitWindow.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().FitWindow = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		public bool? CenterWindow
		{
			get
			{
				if (Dictionary().CenterWindow != null)
				{
					return Dictionary().CenterWindow.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().CenterWindow = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		public bool? DisplayDocTitle
		{
			get
			{
				if (Dictionary().DisplayDocTitle != null)
				{
					return Dictionary().DisplayDocTitle.GetBoolean().GetValue();
				}
				return null;
			}
			set
			{
				Dictionary().DisplayDocTitle = (value.HasValue ? PdfBooleanObject.FromBool(value.Value) : null);
			}
		}

		/// <summary>
		/// Translates the stored name into the enum. Note that the UseOutlines value is stored
		/// under CacheKey.Outlines, not a UseOutlines key.
		/// </summary>
		public NonFullScreenMode? NonFullScreenPageMode
		{
			get
			{
				if (Dictionary().NonFullScreenPageMode != null)
				{
					CacheKey symbol = Dictionary().NonFullScreenPageMode.Value.Symbol;
					if (symbol == CacheKey.UseNone)
					{
						return NonFullScreenMode.UseNone;
					}
					if (symbol == CacheKey.Outlines)
					{
						return NonFullScreenMode.UseOutlines;
					}
					if (symbol == CacheKey.UseThumbs)
					{
						return NonFullScreenMode.UseThumbs;
					}
					if (symbol == CacheKey.UseOC)
					{
						return NonFullScreenMode.UseOC;
					}
					if (symbol == CacheKey.UseAttachments)
					{
						return NonFullScreenMode.UseAttachments;
					}
					// Any name other than the five recognised ones throws PageException instead of
					// returning null.
					throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882171041));
				}
				return null;
			}
			// Null clears the entry. A recognised enum value stores its name and returns early.
			set
			{
				if (!value.HasValue)
				{
					Dictionary().NonFullScreenPageMode = null;
				}
				if (value.HasValue)
				{
					switch (value.GetValueOrDefault())
					{
					case NonFullScreenMode.UseNone:
						Dictionary().NonFullScreenPageMode = NameWrapper.FromKey(CacheKey.UseNone);
						return;
					case NonFullScreenMode.UseOutlines:
						Dictionary().NonFullScreenPageMode = NameWrapper.FromKey(CacheKey.Outlines);
						return;
					case NonFullScreenMode.UseThumbs:
						Dictionary().NonFullScreenPageMode = NameWrapper.FromKey(CacheKey.UseThumbs);
						return;
					case NonFullScreenMode.UseOC:
						Dictionary().NonFullScreenPageMode = NameWrapper.FromKey(CacheKey.UseOC);
						return;
					case NonFullScreenMode.UseAttachments:
						Dictionary().NonFullScreenPageMode = NameWrapper.FromKey(CacheKey.UseAttachments);
						return;
					}
				}
				// Reached only when value holds a number outside the five cases. The entry is
				// cleared rather than left at its previous setting.
				Dictionary().NonFullScreenPageMode = null;
			}
		}
	}
}
