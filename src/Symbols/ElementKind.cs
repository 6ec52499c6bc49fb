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
			Ref = new ElementKind(CacheKey.Ref);
			Out = new ElementKind(CacheKey.Out);
			Params = new ElementKind(CacheKey.Params);
			This = new ElementKind(CacheKey.This);
		}
	}
}
