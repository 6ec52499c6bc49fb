using System;
using System.Collections.Generic;
using App.Caching2;
using App.Pdf.Graphics;
using App.Tagging;
using ColorSpaces;
using ColorSpaceObjects;
using Dom.Nodes;
using FontModels;
using Naming;
using ObjectTree;
using PdfFontBases;
using PdfObjectBases;
using PdfStructureAttributes;
using PdfStructureBase;
using PageResources;
using ShapeBounds;
using Wrappers;
using SectionState = Pdf.GraphicsState.ExtGStateDictionary;

namespace App.Document
{
    /// <summary>
    /// Caches typed wrappers over the entries of a property cache, one dictionary per entry kind,
    /// so repeated lookups of one key return the same wrapper object.
    /// </summary>
    internal class ObjectCache
    {
        private readonly Dictionary<CacheKey, FontBase> _pageDictionary;
        private readonly Dictionary<CacheKey, PdfObjectBase> _fieldDictionary;
        private readonly Dictionary<CacheKey, ColorSpaceBase> _annotationDictionary;
        private readonly Dictionary<CacheKey, StructureElement> _structureDictionary;
        private readonly Dictionary<CacheKey, ExtGState> _fontDictionary;
        private readonly ResourceDictionary _document;

        /// <summary>
        /// The cache is stored in the property cache's tag, so every caller wrapping the same
        /// property cache shares one instance and one set of dictionaries; a tag already holding
        /// another type makes the cast fail.
        /// </summary>
        public static ObjectCache Wrap(ResourceDictionary document)
        {
            if (document.GetTag() == null)
            {
                document.SetTag(new ObjectCache(document));
            }

            return (ObjectCache)document.GetTag();
        }

        private ObjectCache(ResourceDictionary document)
        {
            _pageDictionary = new Dictionary<CacheKey, FontBase>();
            _fieldDictionary = new Dictionary<CacheKey, PdfObjectBase>();
            _annotationDictionary = new Dictionary<CacheKey, ColorSpaceBase>();
            _structureDictionary = new Dictionary<CacheKey, StructureElement>();
            _fontDictionary = new Dictionary<CacheKey, ExtGState>();
            _document = document;
        }

        /// <summary>
        /// Builds an empty property cache and seeds it with five default items.
        /// </summary>
        public ObjectCache()
        {
            _pageDictionary = new Dictionary<CacheKey, FontBase>();
            _fieldDictionary = new Dictionary<CacheKey, PdfObjectBase>();
            _annotationDictionary = new Dictionary<CacheKey, ColorSpaceBase>();
            _structureDictionary = new Dictionary<CacheKey, StructureElement>();
            _fontDictionary = new Dictionary<CacheKey, ExtGState>();
            _document = ResourceDictionary.CreateEmpty();
            GetDocument().AddProcSet(NameWrapper.FromKey(CacheKey.PDF));
            GetDocument().AddProcSet(NameWrapper.FromKey(CacheKey.Text));
            GetDocument().AddProcSet(NameWrapper.FromKey(CacheKey.ImageB));
            GetDocument().AddProcSet(NameWrapper.FromKey(CacheKey.ImageC));
            GetDocument().AddProcSet(NameWrapper.FromKey(CacheKey.ImageI));
        }

        public ResourceDictionary GetDocument()
        {
            return _document;
        }

        /// <summary>
        /// Misses that the property cache cannot resolve return null and are not recorded, so a
        /// later lookup of the same key tries again.
        /// </summary>
        public FontBase GetPage(CacheKey key)
        {
            if (_pageDictionary.ContainsKey(key))
            {
                return _pageDictionary[key];
            }
            else
            {
                PdfFontBase margin = GetDocument().GetFont(key);
                if (margin == null)
                {
                    return null;
                }
                FontBase page = FontBase.FromDescriptor(margin);
                _pageDictionary.Add(key, page);
                return page;
            }
        }

        public ExtGState GetFont(CacheKey key)
        {
            if (_fontDictionary.ContainsKey(key))
            {
                return _fontDictionary[key];
            }
            else
            {
                SectionState section = GetDocument().GetExtGState(key);
                if (section == null)
                {
                    return null;
                }
                ExtGState font = new ExtGState(section);
                _fontDictionary.Add(key, font);
                return font;
            }
        }

        /// <summary>
        /// Returns an empty array, not null, when the object id node is absent.
        /// </summary>
        public CacheKey[] GetObjectIds()
        {
            TreeNode root = GetDocument().GetRootRecord();
            TreeNode node = root.GetNode(CacheKey.ObjectIds);
            if (node == null)
            {
                return Array.Empty<CacheKey>();
            }
            List<CacheKey> ids = new List<CacheKey>();
            foreach (CacheKey id in node.GetKeys())
            {
                ids.Add(id);
            }
            return ids.ToArray();
        }

        /// <summary>
        /// Setters write to the property cache first and then to the dictionary; Add throws on a
        /// key already cached, and by then the property cache has already been overwritten.
        /// </summary>
        public void SetFont(CacheKey key, ExtGState font)
        {
            GetDocument().SetExtGState(key, font.GetDictionary());
            _fontDictionary.Add(key, font);
        }

        public ColorSpaceBase GetAnnotation(CacheKey key)
        {
            if (_annotationDictionary.ContainsKey(key))
            {
                return _annotationDictionary[key];
            }
            else
            {
                ColorSpaceObject style = GetDocument().GetColorSpace(key);
                if (style == null)
                {
                    return null;
                }
                ColorSpaceBase annotation = ColorSpaceBase.FromSource(style);
                _annotationDictionary.Add(key, annotation);
                return annotation;
            }
        }

        public void SetAnnotation(CacheKey key, ColorSpaceBase annotation)
        {
            GetDocument().SetColorSpace(key, annotation.GetSource());
            _annotationDictionary.Add(key, annotation);
        }

        public StructureElement GetStructure(CacheKey key)
        {
            if (_structureDictionary.ContainsKey(key))
            {
                return _structureDictionary[key];
            }
            else
            {
                StructAttributes tag = GetDocument().GetProperties(key);
                if (tag == null)
                {
                    return null;
                }
                StructureElement structure = new StructureElement(tag);
                _structureDictionary.Add(key, structure);
                return structure;
            }
        }

        public void SetStructure(CacheKey key, StructureElement structure)
        {
            GetDocument().SetProperties(key, structure.GetElement());
            _structureDictionary.Add(key, structure);
        }

        public void SetPage(CacheKey key, FontBase page)
        {
            GetDocument().SetFont(key, page.Descriptor);
            _pageDictionary.Add(key, page);
        }

        public PdfObjectBase GetField(CacheKey key)
        {
            if (_fieldDictionary.ContainsKey(key))
            {
                return _fieldDictionary[key];
            }
            else
            {
                DomNode border = GetDocument().GetXObject(key);
                if (border == null)
                {
                    return null;
                }
                PdfObjectBase field = PdfObjectBase.Create(border);
                _fieldDictionary.Add(key, field);
                return field;
            }
        }

        public void SetField(CacheKey key, PdfObjectBase field)
        {
            GetDocument().SetXObject(key, field.GetUnderlying());
            _fieldDictionary.Add(key, field);
        }

        /// <summary>
        /// Links and resources are not cached, so each call builds a new wrapper.
        /// </summary>
        public ParentScope GetLink(CacheKey key)
        {
            StructItemBase brush = GetDocument().GetPattern(key);
            if (brush == null)
            {
                return null;
            }
            ParentScope link = ParentScope.GetInstance(brush);
            return link;
        }

        public void SetLink(CacheKey key, ParentScope link)
        {
            GetDocument().SetPattern(key, link.Parent());
        }

        public BoundsAdapter GetResource(CacheKey key)
        {
            // The font entry is looked up twice; the second read is the one that gets wrapped.
            if (GetDocument().GetShading(key) != null)
            {
                return BoundsAdapter.Wrap(GetDocument().GetShading(key));
            }
            return null;
        }

        public void SetResource(CacheKey key, BoundsAdapter resource)
        {
            GetDocument().SetShading(key, resource.GetSource());
        }

        /// <summary>
        /// Clears the property cache entries and then the dictionaries, so no wrapper can outlive
        /// the data it wraps.
        /// </summary>
        public void ResetAll()
        {
            GetDocument().ClearFont();
            GetDocument().ClearXObject();
            GetDocument().ClearColorSpace();
            GetDocument().ClearProperties();
            GetDocument().ClearExtGState();
            GetDocument().ClearPattern();
            GetDocument().ClearProcSets();
            GetDocument().ClearShading();
            _pageDictionary.Clear();
            _fieldDictionary.Clear();
            _annotationDictionary.Clear();
            _structureDictionary.Clear();
            _fontDictionary.Clear();
        }
    }
}
