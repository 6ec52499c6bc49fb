/*
 * Value type that pairs ushort points with IndexPair segments. Copies of the struct share both
 * arrays.
 */
namespace PolygonStorage
{
    internal struct PolygonData
    {
        public ushort[] Points;
        public IndexPairs.IndexPair[] Segments;
    }
}
