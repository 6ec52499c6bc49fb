/*
 * Base for nodes whose children live in the Lbjdx8gJ3y entry of an underlying dictionary. That
 * entry holds nothing, one element or an array. The child methods map a zero-based index onto
 * whichever form is present, and turn a single element into an array when a second child is
 * inserted. Each subclass supplies ToValue, which turns a stored element into a PdfValue.
 * CreateFromPOS picks the subclass from the dictionary's Gx9yLeUXSa entry, and subclasses call
 * OnChanged to notify handlers registered through AddChanged.
 */
using System;
using aG1lNpLVghkSCB2Sgr9;
using DVt7EqjtQWxR3B4RqUa;
using Fx15YHLv0PhmimJGNZH;
using g3pv5qLuMUa8NNe2sZC;
using JLkb63L4hdHf3W9cYt9;
using Localization;
using PdfArrays;
using PdfBases;
using PdfCore;
using PdfDictionaries;
using PdfKeys;
using QHkQuoYE7qyb6bVmpXg;
using R8EiEnsji9FbJ2gDDei;
using RnoylvjjEWCpIwpwd94;
using StructTree;

namespace PdfStructure
{
    internal abstract class PdfNode : DictionaryElementBase
    {
        /// <summary>
        /// Multicast delegate combined and detached by AddChanged and RemoveChanged; it is null
        /// while no handler is attached.
        /// </summary>
        private ChangeHandler changed;
        protected abstract PdfValue ToValue(IElement element);

        public void AddChanged(ChangeHandler handler)
        {
            changed += handler;
        }

        public void RemoveChanged(ChangeHandler handler)
        {
            changed -= handler;
        }

        public static PdfNode CreateFromPOS(PdfDictionary dict)
        {
            // A null dictionary is rejected here instead of being wrapped.
            if (dict == null)
                throw new NullReferenceException();

            var value = dict.NssPkWA3yE(KeyNames.Gx9yLeUXSa);
            // A missing Gx9yLeUXSa entry is treated like the gMJ0zvg13V symbol. Any symbol other
            // than those two and ht7yk89jsj ends in the exception below.
            if (value == null || value.Symbol == KeyNames.gMJ0zvg13V)
                return ValueFactory.CreateFromPOS(dict);
            if (value.Symbol == KeyNames.ht7yk89jsj)
                return StructTreeRoot.CreateFromPOS(dict);

            throw new Exception(StringResources.iomkOb79isa(49986));
        }

        /// <summary>
        /// The count of child elements.
        /// </summary>
        public int ChildCount()
        {
            var subdict = MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y);
            if (subdict == null)
                return 0;

            // An array counts its entries, and any other single element counts as one child. So an
            // absent entry gives 0, one element gives 1, and a three-entry array gives 3.
            if (subdict.PmDWEvwbyQG())
                return subdict.iFhro4TTSf().Count;

            return 1;
        }

        public PdfValue GetAt(int i)
        {
            IElement subdict = MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y);
            if (subdict == null)
                throw new ArgumentOutOfRangeException();

            if (subdict.PmDWEvwbyQG())
            {
                PdfArray kSet = subdict.iFhro4TTSf();
                // The index must lie in 0..Count-1, so with an empty array every index throws.
                if ((i < 0) || (i > (kSet.Count - 1)))
                    throw new ArgumentOutOfRangeException();

                return ToValue(kSet.b3jbyS3qAt(i));
            }
            // A lone element is reachable only at index 0.
            if (i == 0)
                return ToValue(subdict);
            throw new ArgumentOutOfRangeException();
        }

        public void Add(PdfValue item)
        {
            // Inserting at the current count appends; with exactly one child this takes the
            // single-element branch of InsertAt with i = 1.
            InsertAt(ChildCount(), item);
        }

        public void InsertAt(int i, PdfValue item)
        {
            if (i < 0)
                throw new ArgumentOutOfRangeException();

            IElement subdict = MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y);
            if (subdict == null)
            {
                // With no children only index 0 is valid, and the item is stored directly rather
                // than inside an array.
                if (i != 0)
                    throw new ArgumentOutOfRangeException();

                // item must be a PdfObjectHandle, because the as cast otherwise yields null and
                // the call on it throws. The same holds in every method here that takes a
                // PdfValue.
                MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Lbjdx8gJ3y, (item as PdfObjectHandle).oBIeDZAH98());
            }
            else if (subdict.PmDWEvwbyQG())
            {
                subdict.iFhro4TTSf().GombsWUATl(i, (item as PdfObjectHandle).oBIeDZAH98());
            }
            else
            {
                // With one existing child, indexes 0 and 1 are valid: the old element moves into a
                // new array and the item goes before it (0) or after it (1). Example: child A plus
                // InsertAt(1, B) gives [A, B], while InsertAt(0, B) gives [B, A].
                if (i > 1)
                    throw new ArgumentOutOfRangeException();

                var newSet = new PdfArray();
                IElement oldDictRef = MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y);
                // The old element is read before the entry is removed so it can be copied into the
                // new array, which then replaces the entry.
                MwHWEVfZbpf().AY1bGwsRZq(KeyNames.Lbjdx8gJ3y);
                newSet.EqjbM5fcUx(oldDictRef);
                newSet.GombsWUATl(i, (item as PdfObjectHandle).oBIeDZAH98());
                MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Lbjdx8gJ3y, newSet);
            }
        }

        public void Remove(PdfValue item)
        {
            // Removing from a node without children does nothing instead of throwing.
            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) == null)
                return; // non existent

            // A single stored child is compared with the item's element using ==, and a match
            // clears the entry by storing null.
            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) ==
                (item as PdfObjectHandle).oBIeDZAH98())
            {
                MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Lbjdx8gJ3y, null);
            }
            else
            {
                // A non-matching single element leaves the node unchanged, while an array receives
                // the item's element through D5IbaaCUrL. An array left with one entry stays an
                // array, which ChildCount and GetAt still handle.
                if (!MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).PmDWEvwbyQG())
                    return; // non existent

                MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).iFhro4TTSf()
                    .D5IbaaCUrL((item as PdfObjectHandle).oBIeDZAH98());
            }
        }

        public void RemoveAt(int i)
        {
            if (i < 0)
                throw new ArgumentOutOfRangeException();

            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) == null)
                throw new ArgumentOutOfRangeException(); // non existent

            // A single child can be removed only at index 0, which clears the entry.
            if (!MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).PmDWEvwbyQG())
            {
                if (i != 0)
                    throw new ArgumentOutOfRangeException();
                MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Lbjdx8gJ3y, null);
            }
            else
            {
                PdfArray k = MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).iFhro4TTSf();
                // Only the upper bound is checked here because negative indexes were rejected at
                // the start.
                if (i > (k.Count - 1))
                    throw new ArgumentOutOfRangeException();
                k.UfZb9jORx3(i);
            }
        }

        public void SetAt(int i, PdfValue item)
        {
            // Unlike InsertAt, SetAt needs an existing child, so index 0 on an empty node throws.
            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) == null)
                throw new ArgumentOutOfRangeException(); // non existent

            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).PmDWEvwbyQG())
            {
                PdfArray k = MwHWEVfZbpf().arTP7mfiJ7(KeyNames.Lbjdx8gJ3y);
                if ((i < 0) || (i > (k.Count - 1)))
                    throw new ArgumentOutOfRangeException();
                k.tlQbruUyAp(i, (item as PdfObjectHandle).oBIeDZAH98());
            }
            else
            {
                // A single child is replaced at index 0 and the entry stays a single element.
                if (i == 0)
                    MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Lbjdx8gJ3y, 
                        (item as PdfObjectHandle).oBIeDZAH98());
                else throw new ArgumentOutOfRangeException();
            }
        }

        public PdfObjectHandle Primary
        {
            get
            {
                // The stream check runs before QIQWEAjpLig, so a stream is rejected even if it
                // would also pass that test. An absent entry reads as null.
                var key = MwHWEVfZbpf().acGPRcsXXY(KeyNames.gm7WOPRlbp);
                if (key == null)
                    return null;

                if (key.IsStream())
                    throw new NotSupportedException();

                if (key.QIQWEAjpLig())
                    return PdfScalarValue.CreateFromPOS(key);

                if (key.PmDWEvwbyQG())
                    return PdfListValue.CreateFromPOS(key.iFhro4TTSf());

                throw new Exception(StringResources.iomkOb79isa(47494));
            }
            // Assigning null stores null under gm7WOPRlbp; otherwise the element from oBIeDZAH98
            // is stored.
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.gm7WOPRlbp, value == null ? null : value.oBIeDZAH98()); }
        }
        public PdfObjectHandle Label
        {
            get
            {
                // Only an element passing D88WEQg0Er2 (wrapped as FontObject) or an array is
                // accepted, and Label has no setter.
                var key = MwHWEVfZbpf().acGPRcsXXY(KeyNames.uXh683HslI);
                if (key == null)
                    return null;

                if (key.D88WEQg0Er2())
                    return FontObject.CreateFromPOS(key.BoyrjTmB8N());
                if (key.PmDWEvwbyQG())
                    return ArrayBase.CreateFromPOS(key.iFhro4TTSf());

                throw new Exception(StringResources.iomkOb79isa(47494));
            }
        }

        protected void OnChanged()
        {
            // Passes this node as the sender; with no handler attached nothing happens.
            if (changed != null)
                changed(this);
        }
    }
}
