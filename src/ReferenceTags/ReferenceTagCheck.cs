/*
 * Checks where tags role-mapped to Reference sit in the structure tree. The registry supplies a
 * content root and a role map, which are stored in fields, and then each tagged node; the node
 * handler relies on those fields having been set. A Reference without actual text is judged by its
 * parent's standard type and its own placement. A missing parent gives a warning, an invalid
 * parent gives an error, and a placement that does not suit the parent's kind gives a warning;
 * otherwise the check passes.
 */
namespace ReferenceTags
{
    using Assets.Matterhorn.Properties;
    using CaptionedMessages;
    using ErlN0IJgeHnovVfH308;
    using FPE0F9CMmbd6VXm0A1K;
    using G04BCVpp6vExWe9rWZb;
    using gFlqkQozb3d08iotQRV;
    using hKN4Qt6MJXBROsEgqIr;
    using lObjm87Fe5euEHptyRs;
    using okgb3rAXBXlgOi8Fle2;
    using R0Mnh7JIFQ35TWBHBNi;
    using wskTF3pf9sdS7luDp4K;

    internal class ReferenceTagCheck : BaseCheck
    {
        /// <summary>
        /// Role map used to resolve mapped types, standard types and parents; it stays null until
        /// onRoleMap runs.
        /// </summary>
        private ReferenceRoot referenceRoot;
        /// <summary>
        /// Used only to compute bounding boxes for reported nodes.
        /// </summary>
        private ContentRoot contentRoot;

        public ReferenceTagCheck(CheckRegistry a)
            : base()
        {
            InitCheck(a);
        }

        protected void InitCheck(CheckRegistry a)
        {
            a.registerOnContentRoot(onContentRoot);
            a.registerOnRoleMap(onRoleMap);
            a.registerOnTaggedNode(onTaggedNode);
        }

        private void onTaggedNode(ITaggedNode a)
        {
            // Nodes that carry actual text are skipped entirely and neither pass nor fail the
            // check.
            if (isReferenceTag(a) && a.ActualText == null)
            {
                ITaggedNode refChunk = TagAnalyzer.getParent(a, referenceRoot);
                int offset;
                BoundingBox loc;
                // A Reference with no parent in the role-mapped tree is treated as a root and only
                // draws a warning.
                if (refChunk == null)
                {
                    offset = TagAnalyzer.findStartOperand(a);
                    loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                    reportWarning(new CaptionedMessage(IssueSeverity.Warning, Resources.CheckWarnReferenceTagAsRoot, offset, loc, a));
                    return;
                }

                string refValue = TagAnalyzer.getStandardType(refChunk, referenceRoot);
                bool isInline = a.Placement == Placement.Inline;
                // This test comes first, so an invalid parent yields an error even if its type
                // would also match a later category.
                if (TagAnalyzer.isInvalidParent(refValue))
                {
                    offset = TagAnalyzer.findStartOperand(a);
                    loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                    report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailReferenceTagInvalidSyntax, offset, loc, a));
                }
                else if (TagAnalyzer.isInlineContainer(refValue))
                {
                    // Inside an inline container a Reference must itself be inline; a block
                    // placement draws a warning.
                    if (isInline)
                        setCheckPassed();
                    else
                    {
                        offset = TagAnalyzer.findStartOperand(a);
                        loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                        reportWarning(new CaptionedMessage(IssueSeverity.Warning, Resources.CheckWarnReferenceInappropriateUse, offset, loc, a));
                    }
                }
                else if (TagAnalyzer.isHeading(refValue))
                {
                    // Headings and block containers expect the opposite placement, so an inline
                    // Reference under them draws the warning.
                    if (isInline)
                    {
                        offset = TagAnalyzer.findStartOperand(a);
                        loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                        reportWarning(new CaptionedMessage(IssueSeverity.Warning, Resources.CheckWarnReferenceInappropriateUse, offset, loc, a));
                    }
                    else
                        setCheckPassed();
                }
                else if (TagAnalyzer.isBlockContainer(refValue))
                {
                    if (isInline)
                    {
                        offset = TagAnalyzer.findStartOperand(a);
                        loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                        reportWarning(new CaptionedMessage(IssueSeverity.Warning, Resources.CheckWarnReferenceInappropriateUse, offset, loc, a));
                    }
                    else
                        setCheckPassed();
                }
                else
                    setCheckPassed();
            }
        }

        private bool isReferenceTag(ITaggedNode a)
        {
            string type = TagAnalyzer.getRoleMappedType(a, referenceRoot);
            return type != null && "Reference".Equals(type);
        }

        private void onRoleMap(ReferenceRoot a)
        {
            referenceRoot = a;
        }

        public override bool IsEnabled()
        {
            return true;
        }

        public override string LookupKey()
        {
            return "ReferenceTag";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckCaptionReferenceTag;
        }

        private void onContentRoot(ContentRoot a)
        {
            contentRoot = a;
        }
    }
}
