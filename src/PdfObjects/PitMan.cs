/*
 * Wraps nodes of a parsed PDF object tree in typed views for content objects, RGB component arrays
 * and colour spaces. Each concrete wrapper comes from a static CreateFromPOS factory that builds
 * it on the first call, stores it as the node's annotation, and returns that same stored instance
 * on later calls. The abstract factories in ContentObject, ColorSpaceObject and CieBasedColorSpace
 * pick a concrete type. They first check what kind of node they have (a name, a keyed stream or a
 * list), and for lists they then check the name in element 0. Property getters read children of
 * the wrapped node fetched through GetDictionary, and return null when a child or entry is absent.
 */
using System;
using App.Caching2;
using CalGrayModel;
using CalRgbModel;
using ColorSpaceModels;
using ColorSpaceObjects;
using Model3;
using NameObjects2;
using Naming;
using NodeModel;
using Numbers;
using Pdf.Lab;
using Pdf.Colors;
using Pdf.Pattern;
using Pdf.Indexed;
using Pdf.IccBased;
using PdfArrayBases;
using PdfFunctions;
using PdfNames;
using PdfEncodedStreams;
using SeparationModels;
using StreamObjects;
using Tree.Core;
using Tree.Numerics;

namespace PdfObjects
{
    /// <summary>
    /// Represents an object in PDF whose value may be a name or a stream.
    /// </summary>
    internal abstract class ContentObject : PdfObject
    {
        /// <summary>
        /// Creates a PDF object from an existing PDF object.
        /// </summary>
        /// <param name="o"></param>
        /// <returns>The newly created PDF object.</returns>
        internal static ContentObject CreateFromPOS(TreeNode o)
        {
            // A null node is rejected explicitly here, before any of the kind tests below run on
            // it.
            if (o == null)
            {
                throw new NullReferenceException();
            }
            // Name nodes become NameContent and keyed stream nodes become StreamContent. A node of
            // any other kind, such as an array or a number, reaches the exception below.
            if (o.IsIndexed())
            {
                return NameContent.CreateFromPOS(o.AsIndexed());
            }
            if (o.IsKeyed())
            {
                return StreamContent.CreateFromPOS(o.AsKeyed());
            }
            // The message text comes from the shared message table by numeric key, as do the other
            // errors in these factories.
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(73024));
        }

        protected ContentObject() { }
    }
}

namespace StreamObjects
{
    /// <summary>
    /// Represents a <see cref="PdfObjects.ContentObject"/> in PDF whose type is stream.
    /// </summary>
    internal class StreamContent : PdfObjects.ContentObject
    {
        /// <summary>
        /// The stream's annotation slot acts as the cache, so repeated calls for one stream return
        /// one shared instance. The cast below requires that the slot is empty or already holds a
        /// StreamContent; any other object stored there makes it throw InvalidCastException.
        /// </summary>
        internal static StreamContent CreateFromPOS(PdfEncodedStream stream)
        {
            if (stream.GetAnnotation() == null)
            {
                stream.SetAnnotation(new StreamContent(stream));
            }
            return (StreamContent)stream.GetAnnotation();
        }

        private StreamContent(PdfEncodedStream a)
        {
            SetDictionary(a);
        }
    }
}

namespace NameObjects2
{
    /// <summary>
    /// Represents a <see cref="PdfObjects.ContentObject"/> in PDF whose type is name.
    /// </summary>
    internal class NameContent : PdfObjects.ContentObject
    {
        /// <summary>
        /// Uses the same annotation caching as the stream factory, keyed on the name node instead,
        /// with the same requirement that any existing annotation is a NameContent.
        /// </summary>
        internal static NameContent CreateFromPOS(PdfName name)
        {
            if (name.GetAnnotation() == null)
            {
                name.SetAnnotation(new NameContent(name));
            }
            return (NameContent)name.GetAnnotation();
        }

        private NameContent(PdfName a)
        {
            SetDictionary(a);
        }
    }
}

namespace RgbArrays
{
    /// <summary>
    /// Represents an array of red, green and blue components in PDF.
    /// </summary>
    internal class RgbArray : PdfArrayBase
    {
        /// <summary>
        /// Wraps an array whose elements 0, 1 and 2 are read as the red, green and blue numbers.
        /// The array's length is not checked here.
        /// </summary>
        public static RgbArray CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new RgbArray(array));
            }
            return (RgbArray)array.GetAnnotation();
        }

        private RgbArray(SequenceNode a)
        {
            SetDictionary(a);
        }

        /// <summary>
        /// Gets or sets the red component.
        /// </summary>
        public NumberNode Red
        {
            get
            {
                // Each read builds the number wrapper through its own factory from the numeric
                // child at index 0, so it reflects the current array contents rather than a stored
                // copy.
                return NumberNode.CreateFromPOS(GetArray().GetNumberChild(0));
            }
            set
            {
                // Stores the underlying numeric node of the given wrapper at index 0. A null value
                // throws NullReferenceException when Number is read.
                GetArray().SetChild(0, value.Number);
            }
        }

        /// <summary>
        /// Gets or sets the green component.
        /// </summary>
        public NumberNode Green
        {
            get
            {
                return NumberNode.CreateFromPOS(GetArray().GetNumberChild(1));
            }
            set
            {
                GetArray().SetChild(1, value.Number);
            }
        }

        /// <summary>
        /// Gets or sets the blue component.
        /// </summary>
        public NumberNode Blue
        {
            get
            {
                return NumberNode.CreateFromPOS(GetArray().GetNumberChild(2));
            }
            set
            {
                GetArray().SetChild(2, value.Number);
            }
        }
    }
}

namespace ColorSpaceObjects
{
    internal abstract class ColorSpaceObject : PdfObject
    {
        /// <summary>
        /// Arrays are dispatched on the keyword in their first element, and bare names on their own
        /// symbol. Pattern is accepted in both forms, while the Device spaces are accepted only as
        /// bare names.
        /// </summary>
        internal static ColorSpaceObject CreateFromPOS(TreeNode obj)
        {
            if (obj.IsList())
            {
                SequenceNode array = obj.AsList();
                PdfName name = array.GetNameChild(0);
                // Keywords are compared as CacheKey values rather than strings. For example, for
                // [/Indexed /DeviceRGB 255 lookup], element 0 yields CacheKey.Indexed and the
                // array goes to IndexedColorSpace.
                CacheKey keyword = name.Symbol;
                if (keyword == CacheKey.CalGray)
                {
                    // CalGray, CalRgb, Lab and ICCBased go through the CieBasedColorSpace factory, which
                    // repeats the same dispatch on the first element.
                    return CieBasedColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.CalRgb)
                {
                    return CieBasedColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.Lab)
                {
                    return LabColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.IccBased)
                {
                    return IccBasedColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.Indexed)
                {
                    return IndexedColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.DeviceN)
                {
                    return Pdf.DeviceN.DeviceNColorSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.Separation)
                {
                    return SeparationSpace.CreateFromPOS(array);
                }
                if (keyword == CacheKey.Pattern)
                {
                    return PatternColorSpace.CreateFromPOS(array);
                }
                // Unknown array keywords produce an error message that includes keyword.Name.
                throw new Exception(HeapHolder.Format(InstanceHolder24.GetText(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(73086), keyword.Name, HeapHolder.Instance));
            }
            if (obj.IsIndexed())
            {
                PdfName name = obj.AsIndexed();
                CacheKey keyword = name.Symbol;
                // DeviceGray, DeviceRgb and DeviceCmyk all map to the single DeviceColorSpace
                // type. They are told apart later only through the wrapped name.
                if (keyword == CacheKey.DeviceGray)
                {
                    return NamedSpaces.DeviceColorSpace.CreateFromPOS(name);
                }
                if (keyword == CacheKey.DeviceRgb)
                {
                    return NamedSpaces.DeviceColorSpace.CreateFromPOS(name);
                }
                if (keyword == CacheKey.DeviceCmyk)
                {
                    return NamedSpaces.DeviceColorSpace.CreateFromPOS(name);
                }
                if (keyword == CacheKey.Pattern)
                {
                    return PatternColorSpace.CreateFromPOS(name);
                }
                throw new Exception(HeapHolder.Format(InstanceHolder24.GetText(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(73086), keyword.Name, HeapHolder.Instance));
            }
            // This is reached for nodes that are neither lists nor names, such as a dictionary or
            // a number.
            throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(73156));
        }

        /// <summary>
        /// Each test defaults to false and is overridden to true by the matching subclass, so
        /// callers can check the type before calling the As methods below.
        /// </summary>
        public virtual bool IsCieBased() { return false; }
        public virtual bool IsDevice() { return false; }
        public virtual bool IsSeparation() { return false; }
        public virtual bool IsIndexed() { return false; }
        public virtual bool IsPattern() { return false; }
        public virtual bool IsDeviceN() { return false; }
        public virtual bool IsCalGray() { return false; }
        public virtual bool IsCalRgb() { return false; }
        public virtual bool IsIccBased() { return false; }
        public virtual bool IsLab() { return false; }

        /// <summary>
        /// This is a plain cast, so calling it on an object of another type throws
        /// InvalidCastException; check the matching Is method first.
        /// </summary>
        public CieBasedColorSpace AsCieBased()
        {
            return (CieBasedColorSpace)this;
        }

        public NamedSpaces.DeviceColorSpace AsDevice()
        {
            return (NamedSpaces.DeviceColorSpace)this;
        }

        public SeparationSpace AsSeparation()
        {
            return (SeparationSpace)this;
        }

        public IndexedColorSpace AsIndexed()
        {
            return (IndexedColorSpace)this;
        }

        public PatternColorSpace AsPattern()
        {
            return (PatternColorSpace)this;
        }

        public Pdf.DeviceN.DeviceNColorSpace AsDeviceN()
        {
            return (Pdf.DeviceN.DeviceNColorSpace)this;
        }

        public LabColorSpace AsLab()
        {
            return (LabColorSpace)this;
        }

        public IccBasedColorSpace AsIccBased()
        {
            return (IccBasedColorSpace)this;
        }

        protected ColorSpaceObject() { }
    }
}

namespace CalGrayModel
{
    internal class CalGraySpace : CieBasedColorSpace
    {
        /// <summary>
        /// Hides the base factory with new, so calling it through CieBasedColorSpace goes through
        /// the dispatch there first. The array's annotation slot caches the instance.
        /// </summary>
        internal static new CalGraySpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new CalGraySpace(array));
            }
            return (CalGraySpace)array.GetAnnotation();
        }

        private CalGraySpace(SequenceNode a)
        {
            SetDictionary(a);
        }

        public override bool IsCalGray()
        {
            return true;
        }

        public PdfArrayBase WhitePoint
        {
            get
            {
                // Element 1 of [/CalGray dict] holds the parameters dictionary. A missing
                // dictionary or a missing key yields null rather than an exception.
                ObjectTree.TreeNode dictionary = BackingArray().GetDictionaryChild(1);
                if (dictionary == null)
                {
                    return null;
                }
                SequenceNode tmp = dictionary.GetArray(CacheKey.WhitePoint);
                if (tmp == null)
                {
                    return null;
                }
                return PdfArrayBase.CreateFromPOS(tmp);
            }
        }

        public NumberNode Gamma
        {
            get
            {
                ObjectTree.TreeNode dictionary = BackingArray().GetDictionaryChild(1);
                if (dictionary == null)
                {
                    return null;
                }
                // Gamma is read here as a single number. CalRgbSpace reads its Gamma entry as an
                // array instead.
                NumericNode tmp = dictionary.GetNumber(CacheKey.Gamma);
                if (tmp == null)
                {
                    return null;
                }
                return NumberNode.CreateFromPOS(tmp);
            }
        }
    }
}

namespace CalRgbModel
{
    internal class CalRgbSpace : CieBasedColorSpace
    {
        /// <summary>
        /// Uses the same annotation-based caching as CalGraySpace, on the same kind of array node.
        /// </summary>
        internal static new CalRgbSpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new CalRgbSpace(array));
            }
            return (CalRgbSpace)array.GetAnnotation();
        }

        private CalRgbSpace(SequenceNode a)
        {
            SetDictionary(a);
        }

        public override bool IsCalRgb()
        {
            return true;
        }

        public PdfArrayBase WhitePoint
        {
            get
            {
                // Reads the parameters dictionary from element 1, returning null when it or the
                // WhitePoint entry is missing.
                ObjectTree.TreeNode dictionary = BackingArray().GetDictionaryChild(1);
                if (dictionary == null)
                {
                    return null;
                }
                SequenceNode tmp = dictionary.GetArray(CacheKey.WhitePoint);
                if (tmp == null)
                {
                    return null;
                }
                return PdfArrayBase.CreateFromPOS(tmp);
            }
        }

        public PdfArrayBase Gamma
        {
            get
            {
                ObjectTree.TreeNode dictionary = BackingArray().GetDictionaryChild(1);
                if (dictionary == null)
                {
                    return null;
                }
                // Looks up the Gamma entry as an array, so a plain number under that key is not
                // returned by this getter.
                SequenceNode tmp = dictionary.GetArray(CacheKey.Gamma);
                if (tmp == null)
                {
                    return null;
                }
                return PdfArrayBase.CreateFromPOS(tmp);
            }
        }

        public PdfArrayBase Matrix
        {
            get
            {
                // The Matrix entry follows the same null-on-missing rule as the other parameter
                // getters.
                ObjectTree.TreeNode dictionary = BackingArray().GetDictionaryChild(1);
                if (dictionary == null)
                {
                    return null;
                }
                SequenceNode tmp = dictionary.GetArray(CacheKey.Matrix);
                if (tmp == null)
                {
                    return null;
                }
                return PdfArrayBase.CreateFromPOS(tmp);
            }
        }
    }
}

namespace ColorSpaceModels
{
    internal abstract class CieBasedColorSpace : ColorSpaceObject
    {
        /// <summary>
        /// Dispatches again on element 0 so that it can also be called directly. It does no caching
        /// of its own; each concrete factory it calls stores its own annotation.
        /// </summary>
        internal static CieBasedColorSpace CreateFromPOS(SequenceNode array)
        {
            PdfName name = array.GetNameChild(0);
            if (name.Symbol == CacheKey.CalGray)
            {
                return CalGraySpace.CreateFromPOS(array);
            }
            if (name.Symbol == CacheKey.CalRgb)
            {
                return CalRgbSpace.CreateFromPOS(array);
            }
            if (name.Symbol == CacheKey.Lab)
            {
                return LabColorSpace.CreateFromPOS(array);
            }
            if (name.Symbol == CacheKey.IccBased)
            {
                return IccBasedColorSpace.CreateFromPOS(array);
            }
            // The error message includes the unmatched name.
            throw new Exception(HeapHolder.Format(InstanceHolder24.GetText(InstanceHolder24.Slot1), ResourceKeyProvider.StringLookup.GetMessage(73220), name.Name, HeapHolder.Instance));
        }

        public override bool IsCieBased()
        {
            return true;
        }

        public NameWrapper Name
        {
            get
            {
                // Reads element 0 of the wrapped array as a name. The result is null when that
                // conversion yields null.
                PdfName name = GetDictionary().AsList().GetChild(0).AsIndexed();
                if (name != null)
                {
                    return NameWrapper.CreateFromPOS(name);
                }
                return null;
            }
        }

        /// <summary>
        /// Assumes the wrapped node is a list, which holds for every array-based factory in this
        /// family.
        /// </summary>
        protected SequenceNode BackingArray()
        {
            return GetDictionary().AsList();
        }

        protected void SetArray(SequenceNode a)
        {
            SetDictionary(a);
        }

        protected CieBasedColorSpace() { }
    }
}

namespace NamedSpaces
{
    internal class DeviceColorSpace : ColorSpaceObject
    {
        /// <summary>
        /// Device colour spaces are cached on the name node, so each distinct name node has exactly
        /// one wrapper.
        /// </summary>
        internal static DeviceColorSpace CreateFromPOS(PdfName name)
        {
            // The name node's annotation caches the wrapper, so repeated references to the same
            // name node share one instance.
            if (name.GetAnnotation() == null)
            {
                name.SetAnnotation(new DeviceColorSpace(name));
            }
            return (DeviceColorSpace)name.GetAnnotation();
        }

        private DeviceColorSpace(PdfName a)
        {
            SetDictionary(a);
        }

        public PdfName NameObject()
        {
            return GetDictionary().AsIndexed();
        }

        /// <summary>
        /// Replaces the wrapped node only. The previous name's annotation still refers to this
        /// instance, and the new name's annotation is left unchanged.
        /// </summary>
        public void SetNameObject(PdfName a)
        {
            SetDictionary(a);
        }

        public override bool IsDevice()
        {
            return true;
        }
    }
}

namespace SeparationModels
{
    internal class SeparationSpace : ColorSpaceObject
    {
        /// <summary>
        /// Caches on the array's annotation like the other array-based colour spaces. The array's
        /// elements 1, 2 and 3 are read below.
        /// </summary>
        internal static SeparationSpace CreateFromPOS(SequenceNode array)
        {
            if (array.GetAnnotation() == null)
            {
                array.SetAnnotation(new SeparationSpace(array));
            }
            return (SeparationSpace)array.GetAnnotation();
        }

        private SeparationSpace(SequenceNode a)
        {
            SetDictionary(a);
        }

        public ArrayObject Names
        {
            get
            {
                // Element 1 is read as a sequence, and the getter returns null when that element
                // is not one.
                SequenceNode array = BackingArray().GetSequenceChild(1);
                if (array != null)
                {
                    return ArrayObject.CreateFromPOS(array);
                }
                return null;
            }
            set
            {
                // A null value stores a null child at index 1 because of the null-conditional
                // operator.
                BackingArray().SetChild(1, value?.GetDictionary());
            }
        }

        public override bool IsSeparation()
        {
            return true;
        }

        protected SequenceNode BackingArray()
        {
            return GetDictionary().AsList();
        }

        protected void SetArray(SequenceNode a)
        {
            SetDictionary(a);
        }

        public ColorSpaceObject Alternate
        {
            get
            {
                // Element 2 goes back through the general colour space factory, so the alternate
                // can be any space that factory accepts. It throws for unsupported kinds.
                TreeNode node = GetDictionary().AsList().GetChild(2);
                if (node != null)
                {
                    return ColorSpaceObject.CreateFromPOS(node);
                }
                return null;
            }
        }

        public PdfFunction TintTransform()
        {
            // Element 3 is handed to the PdfFunction factory, and the method returns null when
            // that element is absent.
            TreeNode node = GetDictionary().AsList().GetChild(3);
            if (node != null)
            {
                return PdfFunction.CreateFromPOS(node);
            }
            return null;
        }
    }
}
