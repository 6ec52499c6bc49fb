using App.Caching2;

namespace Symbols
{
	/// <summary>
	/// Wraps a cache key symbol; the shared instances below are created once in the static
	/// constructor.
	/// </summary>
	internal class ElementKind
	{
		private readonly CacheKey symbol;

		public static readonly ElementKind None;

		public static readonly ElementKind Ref;

		public static readonly ElementKind Out;

		public static readonly ElementKind Params;

		public static readonly ElementKind This;

		public static readonly ElementKind tFTZ7Ipoe14;

		public static readonly ElementKind Default;

		public static readonly ElementKind Dictionary;

		public static readonly ElementKind Stream;

		internal ElementKind(CacheKey symbol)
		{
			this.symbol = symbol;
		}

		internal CacheKey Symbol => symbol;

		/// <summary>
		/// Each shared kind wraps the matching CacheKey entry.
		/// </summary>
		static ElementKind()
		{
			None = new ElementKind(CacheKey.None);
			Ref = new ElementKind(CacheKey.ASCII85Decode);
			Out = new ElementKind(CacheKey.ASCIIHexDecode);
			Params = new ElementKind(CacheKey.LZWDecode);
			This = new ElementKind(CacheKey.Crypt);
			// The kinds that new streams are created with all compress with Flate, the one codec
			// that the codec factory maps tFTZ7Ipoe14 to.
			tFTZ7Ipoe14 = new ElementKind(CacheKey.FlateDecode);
			Default = tFTZ7Ipoe14;
			Dictionary = tFTZ7Ipoe14;
			Stream = tFTZ7Ipoe14;
		}
	}
}
