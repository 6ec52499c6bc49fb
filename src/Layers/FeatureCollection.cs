/*
 * Wraps a private list of features and passes add, remove, search, positional access and
 * enumeration straight to it; it can also copy itself by cloning every element into a new
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShapeFeatures;

namespace Layers
{
    [System.Reflection.DefaultMember("Item")]
    class FeatureCollection : IEnumerable<Feature>
    {
        public IEnumerator<Feature> GetEnumerator()
        {
            return (IEnumerator<Feature>)_features.GetEnumerator();
        }

        /// <summary>
        /// Created empty in the constructor and never replaced, so every member can use it without
        /// a null check.
        /// </summary>
        readonly List<Feature> _features;

        public void Add(Feature a)
        {
            _features.Add(a);
        }

        public void Clear()
        {
            _features.Clear();
        }

        public bool Contains(Feature a)
        {
            return _features.Contains(a);
        }

        public void CopyTo(Feature[] a, int b)
        {
            _features.CopyTo(a, b);
        }

        public int Count { get { return _features.Count; } }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Remove(Feature a)
        {
            return _features.Remove(a);
        }

        public int IndexOf(Feature a)
        {
            return _features.IndexOf(a);
        }

        public void Insert(int a, Feature b)
        {
            _features.Insert(a, b);
        }

        public void RemoveAt(int a)
        {
            _features.RemoveAt(a);
        }

        /// <summary>
        /// Index bounds are those of the underlying list, so an index below zero, or at or above
        /// Count, throws ArgumentOutOfRangeException.
        /// </summary>
        public Feature GetItem(int a)
        {
            return _features[a];
        }

        public void SetItem(int a, Feature b)
        {
            _features[a] = b;
        }

        public FeatureCollection Clone()
        {
            FeatureCollection li = new FeatureCollection();
            // The new collection holds what each element's Clone returns, in the same order; a
            // null entry throws NullReferenceException here.
            foreach (Feature ar in _features)
            {
                li.Add(ar.Clone());
            }
            return li;
        }

        public FeatureCollection()
        {
            _features = new List<Feature>();
        }
    }
}
