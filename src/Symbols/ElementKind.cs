/*
 * Wraps a CacheKey as a typed kind and exposes fixed instances built once in the static
 * constructor; with no equality override, two kinds are equal only when they are the same
 * instance.
 */
using App.Caching2;

namespace Symbols
{
	internal class ElementKind
	{
		private readonly CacheKey symbol;

		public static readonly ElementKind None;

		public static readonly ElementKind ASCII85Decode;

		public static readonly ElementKind ASCIIHexDecode;

		public static readonly ElementKind LZWDecode;

		public static readonly ElementKind Crypt;

		public static readonly ElementKind FlateDecode;

		public static readonly ElementKind Default;

		public static readonly ElementKind Dictionary;

		public static readonly ElementKind Stream;

		internal ElementKind(CacheKey symbol)
		{
			this.symbol = symbol;
		}

		internal CacheKey Symbol => symbol;

		static ElementKind()
		{
			None = new ElementKind(CacheKey.None);
			ASCII85Decode = new ElementKind(CacheKey.ASCII85Decode);
			ASCIIHexDecode = new ElementKind(CacheKey.ASCIIHexDecode);
			LZWDecode = new ElementKind(CacheKey.LZWDecode);
			Crypt = new ElementKind(CacheKey.Crypt);
			// The kinds that new streams are created with all compress with Flate, the one codec
			// that the codec factory maps FlateDecode to.
			FlateDecode = new ElementKind(CacheKey.FlateDecode);
			// These three share the FlateDecode instance, so they compare equal to it; they must
			// be assigned after FlateDecode or they would stay null.
			Default = FlateDecode;
			Dictionary = FlateDecode;
			Stream = FlateDecode;
		}
	}
}
