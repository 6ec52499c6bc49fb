/*
 * Holds a list of node entries and derives one convex region covering every shape bound to them.
 * Copies are made through the entry list's deep or shallow clone. The region is computed on the
 * first request and cached after that.
 */
using System.Collections.Generic;
using ConvexGeometry;
using ConvexRegion = ConvexGeometry.ConvexPolygon;
using Elements2;
using Geometry4;
using NodeEntries;
using NodeEntryLists;

namespace NodeSets
{
    internal class NodeSet
    {
        /// <summary>
        /// Once set, this is returned on later calls without looking at the entries again.
        /// </summary>
        private ConvexRegion combinedFilter;

        private NodeEntryList entries;

        public NodeEntryList Entries()
        {
            return entries;
        }

        /// <summary>
        /// Private, so outside code replaces the entry list only through the clone methods, which
        /// create fresh sets.
        /// </summary>
        private void SetEntries(NodeEntryList value)
        {
            entries = value;
        }

        public NodeSet CloneDeep()
        {
            NodeSet nodeSet = new NodeSet();
            nodeSet.SetEntries(Entries().CloneDeep());
            return nodeSet;
        }

        public NodeSet CloneShallow()
        {
            NodeSet nodeSet = new NodeSet();
            nodeSet.SetEntries(Entries().CloneShallow());
            return nodeSet;
        }

        public ConvexRegion CombinedFilter()
        {
            if (combinedFilter != null)
            {
                return combinedFilter;
            }

            // With no entries the loop below does nothing, so the result is the unbounded region.
            if (Entries().Count == 0)
            {
                combinedFilter = ConvexRegion.Unbounded();
            }

            foreach (NodeEntry entry in Entries())
            {
                // Collects the form-state vertices of all shapes bound to one entry, so each entry
                // contributes one hull.
                List<Point2> points = new List<Point2>();
                foreach (ShapeBase shape in entry.Binding())
                {
                    points.AddRange(shape.GetFormState().Vertices());
                }

                // The first entry's hull starts the result and each later hull is merged in by
                // Union. For two entries whose shapes give the hulls A and B, the result is
                // A.Union(B).
                if (combinedFilter == null)
                {
                    combinedFilter = ConvexRegion.ComputeConvexHull(points.ToArray());
                }
                else
                {
                    combinedFilter = combinedFilter.Union(ConvexRegion.ComputeConvexHull(points.ToArray()));
                }
            }

            return combinedFilter;
        }

        public NodeSet()
        {
            entries = new NodeEntryList();
        }
    }
}
