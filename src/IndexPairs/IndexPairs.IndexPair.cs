/*
 * Value type holding ushort Start and End values, used for PolygonData segments.
 */
namespace IndexPairs
{
    internal struct IndexPair
    {
        public ushort Start;
        public ushort End;
    }
}
