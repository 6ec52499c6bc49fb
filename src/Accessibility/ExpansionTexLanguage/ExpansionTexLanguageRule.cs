/*
 * Checks that expansion text has a language, along two paths. EndStructElem judges tagged elements
 * with expansion text, while OnElementEnter and OnElementExit walk marked content page by page and
 * judge untagged spanTag elements carrying an E property. The content path keeps a running
 * languageNum of open untagged spanTag elements with Lang, plus one for a document-level language,
 * and nesting counters for ActualText and tagged marked content that OnPageStart resets.
 * EndDocument removes the document's share and throws if the count is not zero, so every enter
 * must be matched by an exit.
 */
using System;
using System.Text;
using CaptionedMessages;
using Localization;
using PageModels;

namespace Accessibility.ExpansionTexLanguage
{
    class ExpansionTexLanguageRule : BaseCheck
    {
        /// <summary>
        /// languageNum counts language sources in scope; actualTextDepth and markedDepth count
        /// nesting levels below the outermost element with ActualText or a structure parent;
        /// markedElement is that outermost tagged element.
        /// </summary>
        private int languageNum;
        private int actualTextDepth;
        private int markedDepth;
        private int pageIndex;
        private NamedElement markedElement;
        private bool documentHasLanguage;
        private StructureTreeRoot structTreeRoot;
        private ContentRoot documentContent;

        public ExpansionTexLanguageRule(CheckRegistry pAc)
        {
            RegisterHandlers(pAc);
        }

        protected void RegisterHandlers(CheckRegistry pAc)
        {
            pAc.RegisterDocumentStart(new ActionHandler(BeginDocument));
            pAc.RegisterDocumentEnd(new ElementHook(EndDocument));
            pAc.RegisterPageStart(new IndexHandler(OnPageStart));
            pAc.RegisterElementEnter(new StructureEndHandler(OnElementEnter));
            pAc.RegisterElementExit(new TreeEndHandler(OnElementExit));
            pAc.RegisterElement(new ElementHandler(EndStructElem));
        }

        private void EndStructElem(ITaggedNode elem)
        {
            if (elem.GetExpansionText() != null)
            {
                // An ActualText anywhere above the element suppresses any result, neither passed
                // nor failed.
                for (ITaggedNode ancestor = elem.Parent as ITaggedNode; ancestor != null; ancestor = ancestor.Parent as ITaggedNode)
                {
                    if (ancestor.ActualText != null)
                    {
                        return;
                    }
                }

                if (HasLanguage(elem) || documentHasLanguage)
                {
                    AddPassed();
                    return;
                }

                int page = TagAnalyzer.GetPageIndex(elem);
                AddFailed(new CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailExpansionTexHasLanguage, page, TagAnalyzer.GetBoundingBox(elem, page, documentContent), elem));
            }
        }

        /// <summary>
        /// Walks from the node up through every tagged ancestor; a Lang counts only if its trimmed
        /// length exceeds one, so " en " qualifies but "x" or a blank value does not. A null node
        /// returns false.
        /// </summary>
        private bool HasLanguage(ITaggedNode node)
        {
            bool found = false;
            for (; node != null; node = node.Parent as ITaggedNode)
            {
                if (node.Lang != null && node.Lang.Trim().Length > 1)
                {
                    found = true;
                }
            }
            return found;
        }

        private void EndDocument(ContentRoot content)
        {
            // Mirrors the increment in BeginDocument. Example: a document Lang "en" starts the
            // count at 1, balanced spans leave it at 1, and this step brings it to 0 so nothing is
            // thrown.
            if (content.GetDocument().Lang != null && content.GetDocument().Lang.Trim().Length > 1)
            {
                languageNum--;
            }
            if (languageNum != 0)
            {
                throw new Exception(StringResources.GetString(110310));
            }
        }

        private void BeginDocument(ContentRoot content)
        {
            documentContent = content;
            languageNum = 0;
            if (content.GetDocument().Lang != null && content.GetDocument().Lang.Trim().Length > 1)
            {
                languageNum++;
                documentHasLanguage = true;
            }
            else
            {
                documentHasLanguage = false;
            }
            structTreeRoot = content.GetDocument().GetStructureTreeRoot();
        }

        public void OnPageStart(DocumentStartArgs args)
        {
            pageIndex = args.Index;
            actualTextDepth = 0;
            markedDepth = 0;
        }

        public void OnElementEnter(NamedElement element)
        {
            bool isTagged = element.HasStructureParent(structTreeRoot);
            string spanTag = StringResources.GetString(15968);

            // Counted before the E check below, so an untagged spanTag holding both Lang and E
            // passes on its own: languageNum goes from 0 to 1 before it is judged.
            if (element.GetProperties().Lang != null && !isTagged && element.Tag.Equals(spanTag))
            {
                languageNum++;
            }

            if (element.GetProperties().E != null && !isTagged && element.Tag.Equals(spanTag))
            {
                bool insideActualText = false;
                if (markedDepth > 0 && markedElement != null)
                {
                    // Search the marked element's tagged node and its ancestors for ActualText,
                    // which excludes the element from judgement just as on the structure path.
                    for (ITaggedNode node = markedElement.FindTaggedNode(structTreeRoot); node != null; node = node.Parent as ITaggedNode)
                    {
                        if (node.ActualText != null)
                        {
                            insideActualText = true;
                        }
                    }
                }

                if (actualTextDepth == 0 && !insideActualText)
                {
                    if (languageNum > 0)
                    {
                        AddPassed();
                    }
                    else if (markedDepth > 0 && markedElement != null && (HasLanguage(markedElement.FindTaggedNode(structTreeRoot)) || documentHasLanguage))
                    {
                        AddPassed();
                    }
                    else
                    {
                        AddFailed(new CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailExpansionTexHasLanguage, pageIndex, element.GetBounds().ToBoundingBox(), element));
                    }
                }
            }

            // Once inside an ActualText or tagged region, each nested element only deepens the
            // count; a new region starts only at depth zero, with ActualText taking precedence
            // over tagging.
            if (actualTextDepth > 0)
            {
                actualTextDepth++;
                return;
            }
            if (markedDepth > 0)
            {
                markedDepth++;
                return;
            }
            if (element.GetProperties().ActualText != null)
            {
                actualTextDepth++;
                return;
            }
            if (isTagged)
            {
                markedElement = element;
                markedDepth++;
            }
        }

        public void OnElementExit(NamedElement element)
        {
            // Uses the same condition as the increment on enter, so languageNum returns to its
            // earlier value when the span closes.
            if (element.GetProperties().Lang != null && !element.HasStructureParent(structTreeRoot) && element.Tag.Equals(StringResources.GetString(15968)))
            {
                languageNum--;
            }
            // The ActualText counter is popped first, matching the order in which OnElementEnter
            // pushes; markedElement is cleared when the tagged region fully closes.
            if (actualTextDepth > 0)
            {
                actualTextDepth--;
                return;
            }
            if (markedDepth > 0)
            {
                markedDepth--;
                if (markedDepth == 0)
                {
                    markedElement = null;
                }
            }
        }

        public override bool IsApplicable()
        {
            return true;
        }

        public override string GetRuleId()
        {
            return "PAC:W20:COM:0019";
        }
        public override string GetCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionExpansionTexHasLanguage;
        }

    }
}
