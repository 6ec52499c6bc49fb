using System;
using DictionaryBases;
using Naming;
using App.Caching2;
using PdfNames;
using PdfPages;
using KidKinds;
using Model3;

namespace StructureKids
{
    /// <summary>
    /// Typed view over an object reference (OBJR) dictionary node, a structure element's kid.
    /// Each node carries at most one wrapper, stored as the node's annotation, so repeated lookups
    /// return the same instance.
    /// </summary>
    internal class ObjectReferenceDictionary : DictionaryBase, IPdfFlags
    {
        /// <summary>
        /// Reuses the wrapper already attached to the node; a new one is created and attached only
        /// on first access. The cast assumes any existing annotation on this node is an
        /// ObjectReferenceDictionary.
        /// </summary>
        internal static ObjectReferenceDictionary CreateFromPOS(ObjectTree.TreeNode dict)
        {
            if (dict.GetAnnotation() == null)
            {
                dict.SetAnnotation(new ObjectReferenceDictionary(dict));
            }

            return (ObjectReferenceDictionary) dict.GetAnnotation();
        }

        public static ObjectReferenceDictionary CreateDefault()
        {
            // Starts from an empty dictionary and stamps the Type entry as Annot, so a new
            // annotation is recognizable without further setup.
            ObjectReferenceDictionary created = CreateFromPOS(new ObjectTree.TreeNode());
            ObjectReferenceDictionary popdfField = created;
            popdfField.Type = NameWrapper.FromKey(CacheKey.Annot);
            return popdfField;
        }

        private ObjectReferenceDictionary(ObjectTree.TreeNode dict)
        {
            SetDictionary(dict);
        }

        public NameWrapper Type
        {
            get
            {
                // Returns null when Type is absent rather than a default name.
                PdfName o = GetRootRecord().GetName(CacheKey.Type);
                if (o != null)
                {
                    return NameWrapper.CreateFromPOS(o);
                }

                return null;
            }
            // Assigning null passes a null child, which removes or clears the Type entry through
            // SetChild.
            set => GetRootRecord().SetChild(CacheKey.Type, value?.GetDictionary());
            
        }

         public PageObject Page
         {
             get
             {
                 ObjectTree.TreeNode dictField = GetRootRecord().GetNode(CacheKey.P);
                 if (dictField != null)
                 {
                     return PageObject.CreateFromPOS(dictField);
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.P, value?.GetDictionary());
         }

         public PdfObject Obj
         {
             get
             {
                 // Only returns a value when the child already has a wrapper attached; an Obj
                 // entry whose node was never wrapped reads as null.
                 Tree.Core.TreeNode baseType = GetRootRecord().GetChild(CacheKey.Obj);
                 if (baseType != null && baseType.GetAnnotation() != null)
                 {
                     return (PdfObject)baseType.GetAnnotation();
                 }

                 return null;
             }
             set => GetRootRecord().SetChild(CacheKey.Obj, value?.GetDictionary());
         }

         /// <summary>
         /// The flag answers identify this wrapper as a dictionary and nothing else.
         /// </summary>
         bool IPdfFlags.IsArray()
         {
             return false;
         }

         bool IPdfFlags.IsDictionary()
         {
             return true;
         }

         bool IPdfFlags.IsName()
         {
             return false;
         }

         bool IPdfFlags.IsInteger()
         {
             return false;
         }
    }
}
