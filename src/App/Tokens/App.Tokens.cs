/*
 * Holds twenty-one fixed SymbolTable instances, Kind01 to Kind21, each wrapping the matching
 * CacheKey operator and built once in the static constructor; callers read the key back through
 * Symbol.
 */
using App.Caching2;
using Runtime;

namespace App.Tokens
{
    /// <summary>
    /// Represents an enumeration over the valid operators in PDF.
    /// </summary>
    internal class SymbolTable
    {
        /// <summary>
        /// Set only in the constructor and never changed afterwards.
        /// </summary>
        private readonly CacheKey symbol;

        /// <summary>
        /// Assigned once by the static constructor; readonly keeps them from being replaced later.
        /// </summary>
        public static readonly SymbolTable Kind01;
        public static readonly SymbolTable Kind02;
        public static readonly SymbolTable Kind03;
        public static readonly SymbolTable Kind04;
        public static readonly SymbolTable Kind05;
        public static readonly SymbolTable Kind06;
        public static readonly SymbolTable Kind07;
        public static readonly SymbolTable Kind08;
        public static readonly SymbolTable Kind09;
        public static readonly SymbolTable Kind10;
        public static readonly SymbolTable Kind11;
        public static readonly SymbolTable Kind12;
        public static readonly SymbolTable Kind13;
        public static readonly SymbolTable Kind14;
        public static readonly SymbolTable Kind15;
        public static readonly SymbolTable Kind16;
        public static readonly SymbolTable Kind17;
        public static readonly SymbolTable Kind18;
        public static readonly SymbolTable Kind19;
        public static readonly SymbolTable Kind20;
        public static readonly SymbolTable Kind21;


        /// <summary>
        /// Internal, so code in this assembly can make more instances; no Equals override exists,
        /// so such an instance never equals a KindNN field even when wrapping the same key.
        /// </summary>
        internal SymbolTable(CacheKey a)
        {
            StartupController.Initialize();
            this.symbol = a;
        }

        /// <summary>
        /// Exposes the wrapped key read-only.
        /// </summary>
        internal CacheKey Symbol
        {
            get
            {
                return this.symbol;
            }
        }

        /// <summary>
        /// The runtime runs this once, before first use of the type, so every KindNN field is set
        /// when first read; StartupController.Initialize runs first here and again in each instance
        /// constructor.
        /// </summary>
        static SymbolTable()
        {
            StartupController.Initialize();

            Kind01 = new SymbolTable(CacheKey.Operator01);
            Kind02 = new SymbolTable(CacheKey.Operator02);
            Kind03 = new SymbolTable(CacheKey.Operator03);
            Kind04 = new SymbolTable(CacheKey.Operator04);

            Kind05 = new SymbolTable(CacheKey.Operator05);
            Kind06 = new SymbolTable(CacheKey.Operator06);
            Kind07 = new SymbolTable(CacheKey.Operator07);
            Kind08 = new SymbolTable(CacheKey.Operator08);

            Kind09 = new SymbolTable(CacheKey.Operator09);
            Kind10 = new SymbolTable(CacheKey.Operator10);
            Kind11 = new SymbolTable(CacheKey.Operator11);
            Kind12 = new SymbolTable(CacheKey.Operator12);

            Kind13 = new SymbolTable(CacheKey.Operator13);
            Kind14 = new SymbolTable(CacheKey.Operator14);
            Kind15 = new SymbolTable(CacheKey.Operator15);
            Kind16 = new SymbolTable(CacheKey.Operator16);

            Kind17 = new SymbolTable(CacheKey.Operator17);
            Kind18 = new SymbolTable(CacheKey.Operator18);
            Kind19 = new SymbolTable(CacheKey.Operator19);
            Kind20 = new SymbolTable(CacheKey.Operator20);

            // Kind21 pairs with Operator21, matching the Kind-to-Operator numbering used above.
            Kind21 = new SymbolTable(CacheKey.Operator21);
        }
    }
}
