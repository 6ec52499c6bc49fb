/*
 * Maps resource names (CacheKey) to typed wrappers over a resource dictionary's font, XObject,
 * color space, property-list and ExtGState entries, with one lookup table per category. Each
 * getter checks its table first; on a miss it reads the raw entry from the resource dictionary,
 * wraps it and records it. Each setter writes the raw object into the resource dictionary and
 * records the wrapper. Pattern and shading calls pass straight through to the resource dictionary
 * without a table. Instances come either from Wrap, which binds to a dictionary the caller already
 * has, or from the public constructor, which builds a new dictionary; ResetAll empties both sides.
 */
using System;
using System.Collections.Generic;
using App.Caching2;
using App.Pdf.Graphics;
using App.Tagging;
using ColorSpaces;
using ColorSpaceObjects;
using Pdf.XObjects;
using FontModels;
using Naming;
using ObjectTree;
using PdfFontBases;
using PdfObjectBases;
using Pdf.Pattern;
using PageResources;
using Pdf.Shading;
using ExtGStateDictionary = Pdf.GraphicsState.ExtGStateDictionary;

namespace App.Document
{
    /// <summary>
    /// Caches typed wrappers over the entries of a resource dictionary, one dictionary per resource
    /// category, so repeated lookups of one key return the same wrapper object.
    /// </summary>
    internal class ResourceCache
    {
        /// <summary>
        /// Each table is keyed by the same name used in the resource dictionary and holds only
        /// wrappers made by a successful get or passed to a set.
        /// </summary>
        private readonly Dictionary<CacheKey, FontBase> _fontCache;
        private readonly Dictionary<CacheKey, PdfObjectBase> _xObjectCache;
        private readonly Dictionary<CacheKey, ColorSpaceBase> _colorSpaceCache;
        private readonly Dictionary<CacheKey, PropertyList> _propertiesCache;
        private readonly Dictionary<CacheKey, ExtGState> _extGStateCache;
        /// <summary>
        /// Backing store for every category: each get miss and each set goes through it, and it is
        /// never replaced, so cached wrappers stay tied to this one dictionary.
        /// </summary>
        private readonly ResourceDictionary _resourceDictionary;

        /// <summary>
        /// The cache is stored in the resource dictionary's tag, so every caller wrapping the same
        /// resource dictionary shares one instance and one set of dictionaries; a tag already holding
        /// another type makes the cast fail.
        /// </summary>
        public static ResourceCache Wrap(ResourceDictionary resourceDictionary)
        {
            if (resourceDictionary.GetTag() == null)
            {
                // The private constructor keeps the caller's dictionary instead of making a new
                // one, so reads and writes through the cache reach that same dictionary.
                resourceDictionary.SetTag(new ResourceCache(resourceDictionary));
            }

            return (ResourceCache)resourceDictionary.GetTag();
        }

        /// <summary>
        /// Called only from Wrap within this class.
        /// </summary>
        private ResourceCache(ResourceDictionary resourceDictionary)
        {
            // Tables start empty; entries already present in the dictionary are wrapped lazily, on
            // their first get.
            _fontCache = new Dictionary<CacheKey, FontBase>();
            _xObjectCache = new Dictionary<CacheKey, PdfObjectBase>();
            _colorSpaceCache = new Dictionary<CacheKey, ColorSpaceBase>();
            _propertiesCache = new Dictionary<CacheKey, PropertyList>();
            _extGStateCache = new Dictionary<CacheKey, ExtGState>();
            _resourceDictionary = resourceDictionary;
        }

        /// <summary>
        /// Builds an empty resource dictionary and seeds its ProcSet array with five default names.
        /// </summary>
        public ResourceCache()
        {
            _fontCache = new Dictionary<CacheKey, FontBase>();
            _xObjectCache = new Dictionary<CacheKey, PdfObjectBase>();
            _colorSpaceCache = new Dictionary<CacheKey, ColorSpaceBase>();
            _propertiesCache = new Dictionary<CacheKey, PropertyList>();
            _extGStateCache = new Dictionary<CacheKey, ExtGState>();
            // This constructor never calls SetTag, so the new dictionary is not linked to this
            // instance through its tag.
            _resourceDictionary = ResourceDictionary.CreateEmpty();
            // The names are added in the order PDF, Text, ImageB, ImageC, ImageI; ResetAll removes
            // them through ClearProcSets and nothing here adds them back.
            GetResourceDictionary().AddProcSet(NameWrapper.FromKey(CacheKey.PDF));
            GetResourceDictionary().AddProcSet(NameWrapper.FromKey(CacheKey.Text));
            GetResourceDictionary().AddProcSet(NameWrapper.FromKey(CacheKey.ImageB));
            GetResourceDictionary().AddProcSet(NameWrapper.FromKey(CacheKey.ImageC));
            GetResourceDictionary().AddProcSet(NameWrapper.FromKey(CacheKey.ImageI));
        }

        public ResourceDictionary GetResourceDictionary()
        {
            return _resourceDictionary;
        }

        /// <summary>
        /// Misses that the resource dictionary cannot resolve return null and are not recorded, so a
        /// later lookup of the same key tries again.
        /// </summary>
        public FontBase GetFont(CacheKey key)
        {
            // A cache hit returns the earlier wrapper even if the entry was later changed directly
            // on GetResourceDictionary(), because nothing here refreshes the table.
            if (_fontCache.ContainsKey(key))
            {
                return _fontCache[key];
            }
            else
            {
                PdfFontBase fontDictionary = GetResourceDictionary().GetFont(key);
                if (fontDictionary == null)
                {
                    return null;
                }
                // The wrapper is recorded before it is returned, so a second GetFont with the same
                // key returns this same object instead of building another.
                FontBase font = FontBase.FromDescriptor(fontDictionary);
                _fontCache.Add(key, font);
                return font;
            }
        }

        public ExtGState GetExtGState(CacheKey key)
        {
            if (_extGStateCache.ContainsKey(key))
            {
                return _extGStateCache[key];
            }
            else
            {
                // Same lookup-then-wrap flow as GetFont: a hit returns the stored wrapper, a
                // missing entry returns null without recording, and a found entry is wrapped and
                // stored.
                ExtGStateDictionary extGStateDictionary = GetResourceDictionary().GetExtGState(key);
                if (extGStateDictionary == null)
                {
                    return null;
                }
                ExtGState extGState = new ExtGState(extGStateDictionary);
                _extGStateCache.Add(key, extGState);
                return extGState;
            }
        }

        public CacheKey[] GetObjectIds()
        {
            // Reads a separate part of the dictionary, the keys of the ObjectIds node under its
            // root record; none of the tables is consulted, and ResetAll does not clear this node.
            TreeNode root = GetResourceDictionary().GetRootRecord();
            TreeNode node = root.GetNode(CacheKey.ObjectIds);
            if (node == null)
            {
                // A missing node gives an empty array rather than null, so callers can loop over
                // the result without a check.
                return Array.Empty<CacheKey>();
            }
            List<CacheKey> ids = new List<CacheKey>();
            // The keys are copied into a new list and then an array, so changing the returned
            // array does not change the node.
            foreach (CacheKey id in node.GetKeys())
            {
                ids.Add(id);
            }
            return ids.ToArray();
        }

        /// <summary>
        /// Setters write to the resource dictionary first and then to the cache; Add throws on a
        /// key already cached, and by then the resource dictionary has already been overwritten.
        /// </summary>
        public void SetExtGState(CacheKey key, ExtGState extGState)
        {
            // The wrapper's own dictionary is stored, so later edits through the wrapper show up
            // in the resource dictionary too.
            GetResourceDictionary().SetExtGState(key, extGState.GetDictionary());
            _extGStateCache.Add(key, extGState);
        }

        public ColorSpaceBase GetColorSpace(CacheKey key)
        {
            if (_colorSpaceCache.ContainsKey(key))
            {
                return _colorSpaceCache[key];
            }
            else
            {
                ColorSpaceObject colorSpaceObject = GetResourceDictionary().GetColorSpace(key);
                if (colorSpaceObject == null)
                {
                    return null;
                }
                // FromSource picks the wrapper from the raw color space object; the result is
                // stored so the next GetColorSpace(key) returns the same object.
                ColorSpaceBase colorSpace = ColorSpaceBase.FromSource(colorSpaceObject);
                _colorSpaceCache.Add(key, colorSpace);
                return colorSpace;
            }
        }

        public void SetColorSpace(CacheKey key, ColorSpaceBase colorSpace)
        {
            // GetSource hands back the raw object behind the wrapper; that object, not the
            // wrapper, is what the resource dictionary stores.
            GetResourceDictionary().SetColorSpace(key, colorSpace.GetSource());
            _colorSpaceCache.Add(key, colorSpace);
        }

        public PropertyList GetProperties(CacheKey key)
        {
            if (_propertiesCache.ContainsKey(key))
            {
                return _propertiesCache[key];
            }
            else
            {
                // The raw entry is a PropertyListDictionary, and the PropertyList built from it
                // reads and writes that dictionary directly.
                PropertyListDictionary attributes = GetResourceDictionary().GetProperties(key);
                if (attributes == null)
                {
                    return null;
                }
                PropertyList properties = new PropertyList(attributes);
                _propertiesCache.Add(key, properties);
                return properties;
            }
        }

        public void SetProperties(CacheKey key, PropertyList properties)
        {
            GetResourceDictionary().SetProperties(key, properties.GetDictionary());
            // After this call GetProperties(key) returns the same PropertyList that was passed in,
            // because it is now in the table.
            _propertiesCache.Add(key, properties);
        }

        public void SetFont(CacheKey key, FontBase font)
        {
            // The font's descriptor is what goes into the resource dictionary; GetFont later finds
            // the wrapper in the table and does not rebuild it from that descriptor.
            GetResourceDictionary().SetFont(key, font.Descriptor);
            _fontCache.Add(key, font);
        }

        public PdfObjectBase GetXObject(CacheKey key)
        {
            if (_xObjectCache.ContainsKey(key))
            {
                return _xObjectCache[key];
            }
            else
            {
                XObject xObject = GetResourceDictionary().GetXObject(key);
                if (xObject == null)
                {
                    return null;
                }
                // Create chooses the wrapper for the XObject; because the table holds
                // PdfObjectBase, callers must cast to the concrete type they expect.
                PdfObjectBase wrapper = PdfObjectBase.Create(xObject);
                _xObjectCache.Add(key, wrapper);
                return wrapper;
            }
        }

        public void SetXObject(CacheKey key, PdfObjectBase xObject)
        {
            // GetUnderlying supplies the raw XObject stored in the resource dictionary, while the
            // wrapper itself goes into the table.
            GetResourceDictionary().SetXObject(key, xObject.GetUnderlying());
            _xObjectCache.Add(key, xObject);
        }

        /// <summary>
        /// Patterns and shadings are not cached, so each call builds a new wrapper.
        /// </summary>
        public PatternResource GetPattern(CacheKey key)
        {
            PatternBase patternItem = GetResourceDictionary().GetPattern(key);
            if (patternItem == null)
            {
                return null;
            }
            PatternResource pattern = PatternResource.GetInstance(patternItem);
            return pattern;
        }

        public void SetPattern(CacheKey key, PatternResource pattern)
        {
            // Only the resource dictionary is written, so a later GetPattern rebuilds through
            // GetInstance and need not return the object passed here.
            GetResourceDictionary().SetPattern(key, pattern.GetSource());
        }

        public ShadingResource GetShading(CacheKey key)
        {
            // The shading entry is looked up twice; the second read is the one that gets wrapped.
            if (GetResourceDictionary().GetShading(key) != null)
            {
                return ShadingResource.Wrap(GetResourceDictionary().GetShading(key));
            }
            return null;
        }

        public void SetShading(CacheKey key, ShadingResource shading)
        {
            // As with patterns, no table is updated; GetShading rewraps whatever the dictionary
            // holds for the key.
            GetResourceDictionary().SetShading(key, shading.GetSource());
        }

        /// <summary>
        /// Clears the resource dictionary's entries and then the caches, so no wrapper can outlive
        /// the data it wraps.
        /// </summary>
        public void ResetAll()
        {
            // Eight dictionary categories are cleared, ProcSets included, so the five default
            // names from the public constructor are gone afterwards.
            GetResourceDictionary().ClearFont();
            GetResourceDictionary().ClearXObject();
            GetResourceDictionary().ClearColorSpace();
            GetResourceDictionary().ClearProperties();
            GetResourceDictionary().ClearExtGState();
            GetResourceDictionary().ClearPattern();
            GetResourceDictionary().ClearProcSets();
            GetResourceDictionary().ClearShading();
            // Only five tables exist because patterns and shadings keep none, so there are eight
            // dictionary clears but five table clears.
            _fontCache.Clear();
            _xObjectCache.Clear();
            _colorSpaceCache.Clear();
            _propertiesCache.Clear();
            _extGStateCache.Clear();
        }
    }
}
