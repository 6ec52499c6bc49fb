/*
 * Represents a structure-tree root dictionary whose children, read through PdfNode, are converted
 * by ValueFactory. IDTree, ParentTree, ParentTreeNextKey, RoleMap and ClassMap read and write
 * their own keys directly. Each dictionary gets one cached instance, so the constructor's change
 * subscriptions are made once per dictionary. Changes to the Lbjdx8gJ3y entry, or to an array
 * stored there, are forwarded to PdfNode.OnChanged.
 */
using System;
using EfCjIlTEXY1rcoP19sc;
using JLkb63L4hdHf3W9cYt9;
using Localization;
using McFxZIjAU3aQLIM6sF8;
using PdfArrays;
using PdfCore;
using PdfDictionaries;
using PdfFontInfo;
using PdfKeys;
using PdfNameObjects;
using PdfNumbers;
using PdfRefs;
using PdfStructure;
using QHkQuoYE7qyb6bVmpXg;
using RnoylvjjEWCpIwpwd94;
using ShyTOrTvYwJ1ENpxNwD;
using tr6v4KL3hauEvtmubtq;
using U1DdoejJHRC1efy35ZF;
using YEgLOws4Jjj1RL8NQ3d;

namespace StructTree
{
    internal class StructTreeRoot : PdfNode
    {   
        internal static StructTreeRoot CreateFromPOS(PdfDictionary dict)
        {
            if (dict.SEuc5k6XcE() == null)
                dict.x64cOVehRc(new StructTreeRoot(dict));
            return (StructTreeRoot)dict.SEuc5k6XcE();
        }

        public static StructTreeRoot CreateNew()
        {
            // Type is built from the ht7yk89jsj key, the symbol PdfNode.CreateFromPOS maps to
            // StructTreeRoot.
            var st = StructTreeRoot.CreateFromPOS(new PdfDictionary());
            st.Type = FontObject.kWbSPhp9y7(KeyNames.ht7yk89jsj);
            st.oBIeDZAH98().qkvr0t0qNU();
            return st;
        }

        private StructTreeRoot(PdfDictionary dict)
        {
            sGPtLQAWu3(dict);

            // The key-change subscription comes first. The array subscription below covers only an
            // array already present, and OnKeyChanged subscribes arrays stored later.
            MwHWEVfZbpf().nlQP9O5l74(new NodeChangedHandler(OnKeyChanged)); 
            if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) != null && MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).PmDWEvwbyQG())
                MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).iFhro4TTSf().fBBbNIu9eq(new ListChangeHandler(OnKidsChanged));
        }

        /// <summary>
        /// Which array and index changed is ignored; any edit inside the children array raises the
        /// node's change notification.
        /// </summary>
        private void OnKidsChanged(PdfArray array, int index)
        {
            OnChanged();
        }

        private void OnKeyChanged(PdfDictionary dict, KeyNames key)
        {
            // Only the Lbjdx8gJ3y key is handled. A newly stored array gets the list handler so
            // edits inside it are also reported. OnChanged fires whether the new value is an
            // array, a single element or null.
            if (key == KeyNames.Lbjdx8gJ3y)
            {
                if (MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y) != null && MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).PmDWEvwbyQG())
                    MwHWEVfZbpf().acGPRcsXXY(KeyNames.Lbjdx8gJ3y).iFhro4TTSf().fBBbNIu9eq(new ListChangeHandler(OnKidsChanged));
                OnChanged();
            }
            
        }

        public FontObject Type
        {
            get
            {
                DictEntry subdict = MwHWEVfZbpf().NssPkWA3yE(KeyNames.Gx9yLeUXSa);
                if (subdict != null)
                    return FontObject.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Gx9yLeUXSa, value == null ? null : value.oBIeDZAH98());}
        }
        protected override PdfValue ToValue(IElement element)
        {
            // Each child must pass QIQWEAjpLig; any other element throws instead of being
            // converted.
            if (!element.QIQWEAjpLig())
                throw new Exception(StringResources.iomkOb79isa(50052));

            return ValueFactory.CreateFromPOS(element.Qi7rcCn2Ki());
        }

        public NameTree IDTree
        {
            get
            {
                // IDTree, ParentTree, RoleMap and ClassMap share one pattern: a missing
                // sub-dictionary reads as null, and assigning null stores null under the key.
                PdfDictionary subdict = MwHWEVfZbpf().yrrP8giQ0r(KeyNames.gne1GSYny6);
                if (subdict != null)
                    return NameTree.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.gne1GSYny6, value == null ? null : value.oBIeDZAH98());}
        }
        public PdfParentTree ParentTree
        {
            get
            {
                PdfDictionary subdict = MwHWEVfZbpf().yrrP8giQ0r(KeyNames.y2yAJag9M0);
                if (subdict != null)
                    return PdfParentTree.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.y2yAJag9M0, value == null ? null : value.oBIeDZAH98());}
        }
        public IntegerValue ParentTreeNextKey
        {
            get
            {
                IMarkup subdict = MwHWEVfZbpf().kCebCvU8xu(KeyNames.WncALQ8mdd);
                // Unlike the dictionary-backed properties, this one reads through kCebCvU8xu and
                // writes through mlqBuSk8bE.
                if ((ObjectBase)subdict != null)
                    return IntegerValue.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.WncALQ8mdd, value == null ? null : value.mlqBuSk8bE());}
        }
        public PdfRoleMap RoleMap
        {
            get
            {
                PdfDictionary subdict = MwHWEVfZbpf().yrrP8giQ0r(KeyNames.Bcn0xS67tx);
                if (subdict != null)
                    return PdfRoleMap.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.Bcn0xS67tx, value == null ? null : value.oBIeDZAH98());}
        }

        public PdfClassMap ClassMap
        {
            get
            {
                PdfDictionary subdict = MwHWEVfZbpf().yrrP8giQ0r(KeyNames.HHJ6bTOIUR);
                if (subdict != null)
                    return PdfClassMap.CreateFromPOS(subdict);

                return null;
            }
            set { MwHWEVfZbpf().pgWPlXWmm1(KeyNames.HHJ6bTOIUR, value == null ? null : value.oBIeDZAH98());}
        }

    }

}
