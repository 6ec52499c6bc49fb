/*
 * Flags marked content nested in a Formula artifact by keeping a stack of context markers.
 * Document start resets the stack to a single FLOW entry and records the start index. A Formula
 * begin pushes ARTIFACTTAG. A begin whose element renders as the stored content symbol is checked
 * against the top marker and then pushes MARKEDCONTENT. End events pop under the same two
 * conditions.
 */
using System.Collections.Generic;
using Assets.Matterhorn.Properties;
using CaptionedMessages;
using G04BCVpp6vExWe9rWZb;
using gFlqkQozb3d08iotQRV;
using hKN4Qt6MJXBROsEgqIr;
using HsmbrN3yNUkjDNMIwyq;
using KSA18GJe9uyQdUusajF;
using okgb3rAXBXlgOi8Fle2;
using PageModels;

namespace TaggedContentInArtifacts
{
    internal class TaggedContentInArtifactsCheck : BaseCheck
    {
        private const int FLOW = 0;
        private const int MARKEDCONTENT = 1;
        private const int ARTIFACTTAG = 2;

        /// <summary>
        /// Null until onDocumentStart runs, and the artifact handlers dereference it, so a
        /// document-start event must come first.
        /// </summary>
        private Stack<int> userpath = null;
        /// <summary>
        /// Set at document start and used as the offset of every error this check reports.
        /// </summary>
        private int artifactsOffset;
        private ContentSymbol lastTag;

        public TaggedContentInArtifactsCheck(CheckRegistry a)
            : base()
        {
            RegisterHandlers(a);
        }

        protected void RegisterHandlers(CheckRegistry a)
        {
            a.registerOnContentRoot(onContentRoot);
            a.registerOnDocumentStart(onDocumentStart);
            a.registerOnBeginArtifact(onBeginArtifact);
            a.registerOnEndArtifact(onEndArtifact);
        }

        private void onContentRoot(ContentRoot a)
        {
            // Each artifact's isRenderedAs is compared against the symbol captured here.
            lastTag = a.getDocument().getContentSymbol();
        }

        private void onDocumentStart(DocumentStartArgs a)
        {
            userpath = new Stack<int>();
            userpath.Push(FLOW);
            artifactsOffset = a.Index;
        }

        private void onBeginArtifact(NamedElement a)
        {
            if ("Formula".Equals(a.Tag))
            {
                userpath.Push(ARTIFACTTAG);
                return;
            }

            if (a.isRenderedAs(lastTag))
            {
                // Only the nearest marker counts: marked content nested inside other marked
                // content within a Formula finds MARKEDCONTENT on top and passes.
                if (userpath.Peek() == ARTIFACTTAG)
                    report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailNoTaggedContentInArtifacts, artifactsOffset, a.getMarkedContent().getBoundingBox(), a));
                else
                    setCheckPassed();
                userpath.Push(MARKEDCONTENT);
            }
        }

        private void onEndArtifact(NamedElement a)
        {
            if ("Formula".Equals(a.Tag) || a.isRenderedAs(lastTag))
                userpath.Pop();
        }

        public override bool IsEnabled()
        {
            return true;
        }

        public override string LookupKey()
        {
            return "TaggedContentInArtifacts";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckCaptionNoTaggedContentInArtifacts;
        }
    }
}
