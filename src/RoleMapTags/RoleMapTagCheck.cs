/*
 * Validates the surroundings of tags role-mapped to RP. As with the other structure checks, the
 * registry supplies the content root and role map, and then the tagged nodes. Each RP node without
 * actual text is checked against its parent and against that parent's first and last kids. Any
 * shape other than the two accepted ones reports an error, located by the node's start operand and
 * bounding box.
 */
namespace RoleMapTags
{
    using Assets.Matterhorn.Properties;
    using CaptionedMessages;
    using ErlN0IJgeHnovVfH308;
    using FPE0F9CMmbd6VXm0A1K;
    using G04BCVpp6vExWe9rWZb;
    using gFlqkQozb3d08iotQRV;
    using hKN4Qt6MJXBROsEgqIr;
    using okgb3rAXBXlgOi8Fle2;
    using R0Mnh7JIFQ35TWBHBNi;
    using wskTF3pf9sdS7luDp4K;

    internal class RoleMapTagCheck : BaseCheck
    {
        /// <summary>
        /// Resolves role-mapped types, standard types, parents and kids; it is set by onRoleMap.
        /// </summary>
        private ReferenceRoot referenceRoot;
        /// <summary>
        /// Used only for the bounding boxes of reported nodes.
        /// </summary>
        private ContentRoot contentRoot;

        public RoleMapTagCheck(CheckRegistry a)
            : base()
        {
            RegisterHandlers(a);
        }

        protected void RegisterHandlers(CheckRegistry a)
        {
            a.registerOnContentRoot(onContentRoot);
            a.registerOnRoleMap(onRoleMap);
            a.registerOnTaggedNode(onTaggedNode);
        }

        private void onTaggedNode(ITaggedNode a)
        {
            // RP nodes with actual text are ignored.
            if (isRPTag(a) && a.ActualText == null)
            {
                ITaggedNode rubyChunk = TagAnalyzer.getParent(a, referenceRoot);
                // The parent must exist and have the standard type Ruby; otherwise the error at
                // the end of the method is reported.
                if (rubyChunk != null && TagAnalyzer.getStandardType(rubyChunk, referenceRoot).Equals("Ruby"))
                {
                    ITaggedNode baseChunk = TagAnalyzer.getFirstKid(rubyChunk, referenceRoot);
                    ITaggedNode textChunk = TagAnalyzer.getLastKid(rubyChunk, referenceRoot);
                    // First accepted shape: the first kid has the standard type Ruby and the last
                    // kid has the standard type RP.
                    if (TagAnalyzer.getStandardType(baseChunk, referenceRoot).Equals("Ruby"))
                    {
                        if (TagAnalyzer.getStandardType(textChunk, referenceRoot).Equals("RP"))
                        {
                            setCheckPassed();
                            return;
                        }
                        int offset2 = TagAnalyzer.findStartOperand(a);
                        BoundingBox loc2 = TagAnalyzer.getBoundingBox(a, offset2, contentRoot);
                        report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailRPTagInvalidSyntax, offset2, loc2, a));
                        return;
                    }
                    else if (TagAnalyzer.getStandardType(baseChunk, referenceRoot).Equals("RP"))
                    {
                        // Second accepted shape: the first kid has the standard type RP and there
                        // is no last kid; a non-null last kid is an error.
                        if (textChunk == null)
                        {
                            setCheckPassed();
                            return;
                        }
                        int offset2 = TagAnalyzer.findStartOperand(a);
                        BoundingBox loc2 = TagAnalyzer.getBoundingBox(a, offset2, contentRoot);
                        report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailRPTagInvalidSyntax, offset2, loc2, a));
                        return;
                    }
                    // A first kid of any other standard type falls through to this error.
                    int offset = TagAnalyzer.findStartOperand(a);
                    BoundingBox loc = TagAnalyzer.getBoundingBox(a, offset, contentRoot);
                    report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailRPTagInvalidSyntax, offset, loc, a));
                    return;
                }
                // Reached when the parent is missing or is not Ruby.
                int offset3 = TagAnalyzer.findStartOperand(a);
                BoundingBox loc3 = TagAnalyzer.getBoundingBox(a, offset3, contentRoot);
                report(new CaptionedMessage(IssueSeverity.Error, Resources.CheckFailRPTagInvalidSyntax, offset3, loc3, a));
            }
        }

        private bool isRPTag(ITaggedNode a)
        {
            string type = TagAnalyzer.getRoleMappedType(a, referenceRoot);
            // The comparison is an exact, case-sensitive match against the role-mapped type.
            return type != null && "RP".Equals(type);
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
            return "RPTag";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckCaptionRPTag;
        }

        private void onContentRoot(ContentRoot a)
        {
            contentRoot = a;
        }
    }
}
