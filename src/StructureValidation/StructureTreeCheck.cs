/*
 * Validates the structure tree of a tagged PDF as the registry walks it. For the root and for
 * every structure element, each child element's P entry must resolve to the same dictionary as its
 * parent. Element dictionaries must carry S, and a Type equal to StructElem if Type is present.
 * Object-reference and marked-content-reference kids must carry a correct Type plus Obj or MCID.
 * The document-start callback stores the content root in stmLocation, which every issue uses to
 * compute a bounding box. Each failed condition adds its own error, so one element can produce
 * several issues.
 */
using System;
using System.Text;
using CaptionedMessages;
using D8Cy4MI1ybOHslmkGmY;
using EANM3NJufV1nstgJoSD;
using ErlN0IJgeHnovVfH308;
using FPE0F9CMmbd6VXm0A1K;
using fPxkgY6XuyrTgGk3bIO;
using G04BCVpp6vExWe9rWZb;
using gFlqkQozb3d08iotQRV;
using hKN4Qt6MJXBROsEgqIr;
using KE9ANVAWNbevv7shMWm;
using KSA18GJe9uyQdUusajF;
using Localization;
using NhscDOIIRDORhFa0mwq;
using okgb3rAXBXlgOi8Fle2;
using PdfDictionaries;
using PdfKeys;
using rWyokb7jV3sIXfPHjcF;
using uaLYYFaK19nTE4HcE9d;
using VNecLv7IIP0K71rRNr9;
using wskTF3pf9sdS7luDp4K;
using xDfTwaAqyXpPKW5b0hu;

namespace StructureValidation
{
    /// <summary>
    /// The only state kept between callbacks is the content root captured at document start; every
    /// rule is checked per visited node without remembering earlier nodes.
    /// </summary>
    internal class StructureTreeCheck : BaseCheck
    {
        /// <summary>
        /// Content root of the current document.
        /// </summary>
        private ContentRoot stmLocation;


        /// <summary>
        /// Class constructor. 
        /// </summary>
        /// <param name="inspector"></param>
        public StructureTreeCheck(CheckRegistry inspector)
        {
            // Registration happens in the constructor, so the check is wired into the registry as
            // soon as it is built.
            this.RegisterCallbacks(inspector);
        }


        /// <summary>
        /// Customizes dispatch loop.
        /// </summary>
        /// <param name="inspector"></param>
        protected void RegisterCallbacks(CheckRegistry inspector)
        {
            // The element and root visitors pass stmLocation to TagAnalyzer.GetLocation, so they
            // depend on this handler having stored the current document's root first.
            inspector.AddDocumentStartHandler(new ActionHandler(OnDocumentStart));
            // Every structure element goes through VisitStructureElement, which checks its own
            // dictionary, its reference kids and the P entries of its element kids.
            inspector.AddStructureElementHandler(new ElementHandler(VisitStructureElement));

            // Visit the structure tree root.
            inspector.AddStructTreeRootHandler(new StructTreeRootHandler(VisitStructTreeRoot));
        }


        /// <summary>
        /// Visits the structure tree root.
        /// </summary>
        /// <param name="structTree"></param>
        private void VisitStructTreeRoot(StructTreeRoot structTree)
        {
            // The root has no parent of its own, so only the P entries of its top-level kids are
            // checked here; deeper elements are covered when their parent element is visited.
            this.CheckParentKeys(structTree, structTree.Kids);
        }


        /// <summary>
        /// Structure element visitor.
        /// </summary>
        /// <param name="structTreeRoot"></param>
        private void VisitStructureElement(ITaggedNode structTreeRoot)
        {
            // Resolves the element's own dictionary once; the Type and S checks below read from
            // it.
            PdfDictionary tagType = structTreeRoot.GetObjectReference().ResolveDictionary();
            // An element with no Parent gets the parent-key error, and its kids' P entries are not
            // checked in this call; the Type, S and reference checks below still run.
            if (structTreeRoot.Parent == null)
            {
                // Page index and location are recomputed in each failing branch from the visited
                // element, so reports point at the element even when one of its kids is at fault.
                int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureElementHasParentKey, pageIndex, location, structTreeRoot));
            }
            else
            {
                this.CheckParentKeys(structTreeRoot, structTreeRoot.Kids);
            }

            // Type is optional here: an absent Type passes, while a present one must be the
            // StructElem name.
            if (tagType.GetValue(KeyNames.Type) != null)
            {
                // Compares symbols by reference against KeyNames.StructElem. For example, a Type
                // of StructElem passes, while any other name reports an invalid structure element
                // type.
                if (!Object.ReferenceEquals(tagType.GetValue(KeyNames.Type).AsName().Symbol, KeyNames.StructElem))
                {
                    int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                    BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                    this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsInvalidStructureElementType, pageIndex, location, structTreeRoot));
                }
            }

            // S is required on every element; only its presence is tested, not its value.
            if (tagType.GetValue(KeyNames.S) == null)
            {
                int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsStructureTypeMissing, pageIndex, location, structTreeRoot));
            }

            // Go through all children of the element and check object and marked content references.
            foreach (IStructureKid item in structTreeRoot.Kids)
            {
                // Kids that are neither object references nor marked-content references, such as
                // child elements, pass through this loop unchecked.
                if (item.IsObjectReference())
                {
                    // For an object-reference kid, Type is required, unlike on the element itself,
                    // and must be OBJR. A missing Type and a wrong Type produce different
                    // messages.
                    PdfDictionary tagType2 = ((ObjectReference)item).GetReference().ResolveDictionary();
                    if (tagType2.GetValue(KeyNames.Type) != null)
                    {
                        if (!Object.ReferenceEquals(tagType2.GetValue(KeyNames.Type).AsName().Symbol, KeyNames.OBJR))
                        {
                            int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                            BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                            this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsInvalidOBJRType, pageIndex, location, structTreeRoot));
                        }
                    }
                    else
                    {
                        int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                        BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                        this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsTypeOfOBJRMissing, pageIndex, location, structTreeRoot));
                    }
                    // The Obj test is independent of the Type tests, so a kid lacking both Type
                    // and Obj yields two errors.
                    if (tagType2.GetValue(KeyNames.Obj) == null)
                    {
                        int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                        BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                        this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsObjMissing, pageIndex, location, structTreeRoot));
                    }
                }
                else if (item.IsMarkedContentReference())
                {
                    MarkedContentReference corruptContentItem = (MarkedContentReference)item;
                    // Only marked-content references whose target is an IndirectReference are
                    // examined; any other target form raises no issue here.
                    if (corruptContentItem.GetTarget() is IndirectReference)
                    {
                        PdfDictionary obj = ((IndirectReference)corruptContentItem.GetTarget()).ResolveDictionary();
                        // As with OBJR, the referenced dictionary must carry a Type, here equal to
                        // MCR, and missing and wrong values are reported separately.
                        if (obj.GetValue(KeyNames.Type) != null)
                        {
                            if (!Object.ReferenceEquals(obj.GetValue(KeyNames.Type).AsName().Symbol, KeyNames.MCR))
                            {
                                int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                                BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                                this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsInvalidMCRType, pageIndex, location, structTreeRoot));
                            }
                        }
                        else
                        {
                            int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                            BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                            this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsMCRTypeMissing, pageIndex, location, structTreeRoot));
                        }
                        // MCID presence is checked whatever the Type outcome was; its value is not
                        // examined.
                        if (obj.GetValue(KeyNames.MCID) == null)
                        {
                            int pageIndex = TagAnalyzer.GetPageIndex(structTreeRoot);
                            BoundingBox location = TagAnalyzer.GetLocation(structTreeRoot, pageIndex, stmLocation);
                            this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureHasCorruptElementsMCIDMissing, pageIndex, location, structTreeRoot));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Checks that the parent key of each child element refers to its parent.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="kids"></param>
        private void CheckParentKeys(IStructureParent parent, StructureKids kids)
        {
            // Called with the root from VisitStructTreeRoot and with an element from
            // VisitStructureElement, so parent is either a StructTreeRoot or an ITaggedNode.
            foreach (IStructureKid item in kids)
            {
                // Only structure-element kids have their P entry verified; reference kids are
                // ignored here.
                if (item.IsStructureElement())
                {
                    ITaggedNode structTreeElement = (ITaggedNode)item;
                    PdfDictionary parentTagType;
                    // Resolves the parent's dictionary through whichever of the two types it is;
                    // this is redone for every kid.
                    parentTagType = parent is StructTreeRoot ? ((StructTreeRoot)parent).GetObjectReference().ResolveDictionary() : ((ITaggedNode)parent).GetObjectReference().ResolveDictionary();
                    // Reads the kid's P entry as a dictionary; when that yields null, the kid is
                    // skipped by the test below.
                    PdfDictionary itemTagType = structTreeElement.GetObjectReference().ResolveDictionary().GetDictionary(KeyNames.P);
                    if (parentTagType != null && itemTagType != null)
                    {
                        // Identity comparison of the two dictionaries: the kid passes only when
                        // its P resolves to the very object obtained for the parent.
                        if (!Object.ReferenceEquals(parentTagType, itemTagType))
                        {
                            // Unlike the checks in VisitStructureElement, this issue is located at
                            // the child element whose P entry disagrees.
                            int pageIndex = TagAnalyzer.GetPageIndex(structTreeElement);
                            BoundingBox location = TagAnalyzer.GetLocation(structTreeElement, pageIndex, stmLocation);
                            this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailStructureElementHasParentKey2, pageIndex, location, structTreeElement));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets value, stating whether the check always applies.
        /// </summary>
        /// <returns></returns>
        public override Boolean AlwaysApplies()
        {
            // Returning true keeps the check applicable to every document.
            return true;
        }


        /// <summary>
        /// Gets check instance ID.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckName()
        {
            // The check name is looked up in the localized string resources by numeric key.
            return StringResources.GetString(113842);
        }


        /// <summary>
        /// Gets check instance caption.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionStructureHasCorruptElements;
        }

        /// <summary>
        /// Document start event handler.
        /// </summary>
        /// <param name="document"></param>

        private void OnDocumentStart(ContentRoot document)
        {
            // Overwritten on each document start, so it holds the content root passed to the most
            // recent one.
            stmLocation = document;
        }
    }

}
