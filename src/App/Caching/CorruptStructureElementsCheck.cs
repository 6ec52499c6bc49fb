/*
 * Reports corruption in a tagged document's structure tree as the visitor walks it.
 * OnStructureStart checks the root's direct children, and OnStructureElementStart checks each
 * element's dictionary and then its own children. As a result, each child's P link is checked from
 * the side of whatever holds it. Each problem found makes a separate FailOnStructureElement call,
 * so one element can collect several failures.
 */
using System;
using CheckVisitors;
using FENREZA.Matterhorn.Properties;
using PdfNames;
using App.Caching2;
using ObjectTree;
using StructureTrees;
using StructureKids;
using Pdf.StructureTree;
using Tagging;
using Document.Holders;
using AnnotationHolders;
using MarkedContentRefs;
using PdfStructureElements;

namespace App.Caching
{
    internal class CorruptStructureElementsCheck : PdfCheckBase
    {
        public override string Id => "26-007";

        public override string Caption => Resources.CheckCaptionStructureHasCorruptElements;

        public override uint UAWeight => 5;

        public override void OnStructureStart(DocumentInfo documentInfo)
        {
            // The root holder's children are checked here because OnStructureElementStart only
            // checks the children of the element being visited.
            CheckParentReferences(documentInfo);
        }

        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            base.OnStructureElementStart(structureElement);
            // With no parent, only the failure is reported and CheckParentReferences is skipped,
            // so this element's children are never checked for their P entries.
            if (structureElement.Parent == null)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureElementHasParentKey);
            }
            else
            {
                CheckParentReferences(structureElement);
            }
            // An absent Type entry, or one that is not a PdfName, is accepted; only a name other
            // than StructElem fails.
            if (structureElement.GetMetadata().GetRootRecord().GetChild(CacheKey.Type) is PdfName typeName && typeName.Symbol != CacheKey.StructElem)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsInvalidStructureElementType);
            }
            // S must be present, whatever its value.
            if (structureElement.GetMetadata().GetRootRecord().GetChild(CacheKey.S) == null)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsStructureTypeMissing);
            }
            foreach (StructureKid kid in structureElement.Kids)
            {
                if (kid is AnnotationHolder annotationHolder)
                {
                    ObjectReferenceDictionary objectReference = annotationHolder.GetNativeElement() as ObjectReferenceDictionary;
                    // An object reference that cannot be resolved is skipped rather than reported.
                    if (objectReference == null)
                    {
                        continue;
                    }
                    TreeNode objectReferenceNode = objectReference.GetRootRecord();
                    if (objectReferenceNode != null)
                    {
                        CheckObjectReference(structureElement, objectReferenceNode);
                    }
                }
                else
                {
                    // Kids that are neither annotation holders nor marked-content references
                    // resolving to a PdfStructureElement are skipped without any result.
                    if (!(kid is MarkedContentRef markedContentRef) || !(markedContentRef.GetContent() is PdfStructureElement referencedElement))
                    {
                        continue;
                    }
                    TreeNode referenceDictionary = referencedElement.GetRootRecord();
                    if (referenceDictionary != null)
                    {
                        CheckMarkedContentReference(structureElement, referenceDictionary);
                    }
                }
            }
        }

        /// <summary>
        /// Compares each tagged child's P entry with the dictionary of the holder whose Kids are
        /// being walked. The holder dictionary is derived again for every child. A holder that is
        /// neither a StructureElement nor a TaggedElement throws, but only once a tagged child is
        /// found.
        /// </summary>
        private void CheckParentReferences(IDocumentHolder holder)
        {
            foreach (StructureKid kid in holder.Kids)
            {
                if (!(kid is TaggedElement childElement))
                {
                    continue;
                }
                TreeNode holderDictionary;
                if (!(holder is StructureElement rootElement))
                {
                    if (!(holder is TaggedElement parentElement))
                    {
                        throw new ArgumentOutOfRangeException("structureElement", holder, null);
                    }
                    holderDictionary = parentElement.GetMetadata().GetRootRecord();
                }
                else
                {
                    holderDictionary = rootElement.GetWrappedElement().GetRootRecord();
                }
                TreeNode x = holderDictionary;
                // The comparison is by object identity, so a P that is a different TreeNode
                // instance fails even with equal contents; a missing P, a non-TreeNode P or a null
                // holder dictionary reports nothing.
                if (x != null && childElement.GetMetadata().GetRootRecord()
                        .GetChild(CacheKey.P) is TreeNode y && !ReferenceEquals(x, y))
                {
                    FailOnStructureElement(childElement,
                        Resources.CheckFailStructureElementHasParentKey2);
                }
            }
        }

        /// <summary>
        /// Type must be the name OBJR and Obj must be present. Each bad entry adds its own failure,
        /// reported against the parent element rather than the kid.
        /// </summary>
        private void CheckObjectReference(TaggedElement structureElement, TreeNode referenceDictionary)
        {
            if (referenceDictionary.GetChild(CacheKey.Type) is PdfName typeName)
            {
                if (typeName.Symbol != CacheKey.OBJR)
                {
                    FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsInvalidOBJRType);
                }
            }
            else
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsTypeOfOBJRMissing);
            }
            if (referenceDictionary.GetChild(CacheKey.Obj) == null)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsObjMissing);
            }
        }

        /// <summary>
        /// Follows the pattern of CheckObjectReference, but requires MCR as the Type and MCID as
        /// the required entry.
        /// </summary>
        private void CheckMarkedContentReference(TaggedElement structureElement, TreeNode referenceDictionary)
        {
            if (referenceDictionary.GetChild(CacheKey.Type) is PdfName typeName)
            {
                if (typeName.Symbol != CacheKey.MCR)
                {
                    FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsInvalidMCRType);
                }
            }
            else
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsMCRTypeMissing);
            }
            if (referenceDictionary.GetChild(CacheKey.MCID) == null)
            {
                FailOnStructureElement(structureElement, Resources.CheckFailStructureHasCorruptElementsMCIDMissing);
            }
        }
    }
}
