/*
 * Holds an ordered list of convex regions and lazily builds two summaries of them: a convex hull
 * over all their vertices and a bounding rectangle. Every mutation sets a dirty flag so the next
 * build recomputes. Each build clears the flag and drops the other summary, so only one cached
 * summary survives at a time.
 */
using System.Collections;
using System.Collections.Generic;
using ConvexGeometry;
using ConvexRegion = ConvexGeometry.ConvexPolygon;
using Geometry4;
using Geometry6;

namespace FilterCollections
{
    internal class FilterList : IEnumerable<ConvexRegion>, IEnumerable
    {
        private readonly List<ConvexRegion> items;

        /// <summary>
        /// Cached hull over the vertices of all regions; it is returned only while isDirty is
        /// false.
        /// </summary>
        private ConvexRegion combinedFilter;

        private Rectangle2 filterGroup;

        /// <summary>
        /// Set by Add, AddRange, Clear, Remove and the indexer setter, and cleared by either build
        /// method.
        /// </summary>
        private bool isDirty;

        public IEnumerator<ConvexRegion> GetEnumerator()
        {
            return (IEnumerator<ConvexRegion>)items.GetEnumerator();
        }

        public void Add(ConvexRegion filter)
        {
            isDirty = true;
            items.Add(filter);
        }

        public void AddRange(IEnumerable<ConvexRegion> filters)
        {
            isDirty = true;
            items.AddRange(filters);
        }

        public void Clear()
        {
            isDirty = true;
            items.Clear();
        }

        public bool Contains(ConvexRegion filter)
        {
            return items.Contains(filter);
        }

        public bool Remove(ConvexRegion filter)
        {
            isDirty = true;
            return items.Remove(filter);
        }

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        public ConvexRegion this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                isDirty = true;
                items[index] = value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ConvexRegion BuildCombinedFilter()
        {
            // Reuses the cached hull only when nothing has changed since it was built and it
            // exists.
            if (!isDirty && combinedFilter != null)
            {
                return combinedFilter;
            }

            List<Point2> points = new List<Point2>();
            foreach (ConvexRegion filter in this)
            {
                points.AddRange(filter.Vertices());
            }

            combinedFilter = ConvexRegion.ComputeConvexHull(points.ToArray());
            isDirty = false;
            // Because isDirty is now false, a stale rectangle could otherwise be returned as
            // current, so it is dropped. Alternating calls to the two builders therefore recompute
            // each time.
            filterGroup = null;
            return combinedFilter;
        }

        public Rectangle2 BuildFilterGroup()
        {
            if (!isDirty && filterGroup != null)
            {
                return filterGroup;
            }

            List<Point2> points = new List<Point2>();
            foreach (ConvexRegion filter in this)
            {
                points.AddRange(filter.Vertices());
            }

            // With no regions the group is null. A null result fails the cache check on the next
            // call, so that call recomputes even while the list is unchanged.
            filterGroup = ((points.Count != 0) ? new Rectangle2(points.ToArray()) : null);
            isDirty = false;
            // Dropped for the same reason as the rectangle in BuildCombinedFilter.
            combinedFilter = null;
            return filterGroup;
        }

        public FilterList Clone()
        {
            // The new list holds the same region references rather than copies. It starts dirty
            // because Add sets the flag, so it builds its own summaries.
            FilterList list = new FilterList();
            foreach (ConvexRegion filter in this)
            {
                list.Add(filter);
            }

            return list;
        }

        public FilterList()
        {
            items = new List<ConvexRegion>();
        }
    }
}
