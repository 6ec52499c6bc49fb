/*
 * Checks table-body elements against the element that precedes them and the element that contains
 * them. For each visited element whose role-mapped standard name matches the resource string
 * IsTBody tests, and which has no ActualText, TagAnalyzer finds the preceding and containing
 * elements. Their tag names are compared with fixed resource strings, leading to an error, a
 * suspect issue or a pass. The role-map handler supplies actualTextProperty and the document-start
 * handler supplies stmLocation, and both feed every name and location lookup.
 */
using System;
using System.Text;
using CaptionedMessages;
using ErlN0IJgeHnovVfH308;
using FPE0F9CMmbd6VXm0A1K;
using fPxkgY6XuyrTgGk3bIO;
using G04BCVpp6vExWe9rWZb;
using gFlqkQozb3d08iotQRV;
using hKN4Qt6MJXBROsEgqIr;
using KE9ANVAWNbevv7shMWm;
using Localization;
using okgb3rAXBXlgOi8Fle2;
using R0Mnh7JIFQ35TWBHBNi;
using StructureEvents;
using wskTF3pf9sdS7luDp4K;

namespace TagValidation
{
    /// <summary>
    /// Keeps only the two references captured by document-level handlers; each element is judged on
    /// its own.
    /// </summary>
    internal class TBodyTagCheck : BaseCheck
    {
        /// <summary>
        /// Role map of the current document.
        /// </summary>
        private ReferenceRoot actualTextProperty;
        /// <summary>
        /// Content root used only to compute bounding boxes for reported issues.
        /// </summary>
        private ContentRoot stmLocation;


        /// <summary>
        /// Class constructor. 
        /// </summary>
        /// <param name="inspector"></param>
        public TBodyTagCheck(CheckRegistry inspector)
        {
            this.RegisterTBodyHandlers(inspector);
        }


        /// <summary>
        /// Customizes dispatch loop.
        /// </summary>
        /// <param name="inspector"></param>
        protected void RegisterTBodyHandlers(CheckRegistry inspector)
        {
            inspector.AddDocumentStartHandler(new ActionHandler(OnDocumentStart));
            inspector.AddRoleMapHandler(new RoleMapHandler(OnRoleMap));
            // Every structure element reaches VisitTBody, which filters with IsTBody before doing
            // any work.
            inspector.AddStructureElementHandler(new ElementHandler(VisitTBody));
        }


        /// <summary>
        /// Table body [TBody] visitor.
        /// </summary>
        /// <param name="tBody"></param>
        private void VisitTBody(ITaggedNode tBody)
        {
            if (this.IsTBody(tBody))
            {
                // An element that has ActualText is skipped entirely: it neither passes nor raises
                // an issue.
                if (tBody.ActualText == null)
                {
                    // If no preceding element is found, or its tag name differs from the expected
                    // resource string, the outer else reports the THead syntax error on this
                    // element.
                    ITaggedNode tHead = TagAnalyzer.FindPrecedingElement(tBody, this.actualTextProperty);
                    // Uses GetTagName here, whereas IsTBody uses GetStandardTagName, so these
                    // comparisons are made on a different lookup of the name.
                    if (tHead != null && TagAnalyzer.GetTagName(tHead, actualTextProperty).Equals(StringResources.GetString(13826)))
                    {
                        ITaggedNode table = TagAnalyzer.FindContainingElement(tBody, actualTextProperty);
                        // A missing containing element is reported only as a suspect issue through
                        // AddSuspectIssue, not as an error.
                        if (table == null)
                        {
                            int itemPageIndex = TagAnalyzer.GetPageIndex(tBody);
                            BoundingBox location = TagAnalyzer.GetLocation(tBody, itemPageIndex, this.stmLocation);
                            this.AddSuspectIssue(new CaptionedMessage(IssueSeverity.Suspect, Assets.Matterhorn.Properties.Resources.CheckFailTBodyTagInvalidSyntax, itemPageIndex, location, tBody));
                        }
                        else
                        {
                            // The container's name is tested against five resource strings in
                            // order, and the first match decides; GetTagName is called again for
                            // each test.
                            if (TagAnalyzer.GetTagName(table, actualTextProperty).Equals(StringResources.GetString(8466)))
                            {
                                int itemPageIndex = TagAnalyzer.GetPageIndex(tBody);
                                BoundingBox topNode = TagAnalyzer.GetLocation(tBody, itemPageIndex, this.stmLocation);
                                this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailTBodyTagInvalidSyntax, itemPageIndex, topNode, tBody));
                            }
                            else
                                if (TagAnalyzer.GetTagName(table, actualTextProperty).Equals(StringResources.GetString(13188)))
                            {
                                int itemPageIndex = TagAnalyzer.GetPageIndex(tBody);
                                BoundingBox location = TagAnalyzer.GetLocation(tBody, itemPageIndex, this.stmLocation);
                                this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailTBodyTagInvalidSyntax, itemPageIndex, location, tBody));
                            }
                            else
                                if (TagAnalyzer.GetTagName(table, actualTextProperty).Equals(StringResources.GetString(13276)))
                                {
                                    this.MarkPassed();
                                }
                                else
                                    if (TagAnalyzer.GetTagName(table, actualTextProperty).Equals(StringResources.GetString(13290)))
                                    {
                                        // This is the same resource string IsTBody matches, so a
                                        // container bearing that name passes.
                                        this.MarkPassed();
                                    }
                                    else
                                        if (TagAnalyzer.GetTagName(table, actualTextProperty).Equals(StringResources.GetString(13304)))
                                        {
                                            // Like the first two names, this one yields the TBody
                                            // syntax error.
                                            int itemPageIndex = TagAnalyzer.GetPageIndex(tBody);
                                            BoundingBox location = TagAnalyzer.GetLocation(tBody, itemPageIndex, this.stmLocation);
                                            this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailTBodyTagInvalidSyntax, itemPageIndex, location, tBody));
                                        }
                                        else
                                        {
                                            // Any container name outside the five listed passes,
                                            // so only three names are rejected.
                                            this.MarkPassed();
                                        }
                        }
                    }
                    else
                    {
                        // Reached when the preceding-element test fails; the THead message is
                        // used, located at the visited element.
                        int itemPageIndex = TagAnalyzer.GetPageIndex(tBody);
                        BoundingBox location = TagAnalyzer.GetLocation(tBody, itemPageIndex, this.stmLocation);
                        this.AddIssue(new CaptionedMessage(IssueSeverity.error, Assets.Matterhorn.Properties.Resources.CheckFailTHeadTagInvalidSyntax, itemPageIndex, location, tBody));
                    }
                }
            }
        }


        /// <summary>
        /// Tests the role mapped tag name of the node.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Boolean IsTBody(ITaggedNode node)
        {
            String actText = TagAnalyzer.GetStandardTagName(node, actualTextProperty);
            // A null standard name yields false instead of being compared.
            return actText != null && StringResources.GetString(13290).Equals(actText);
        }


        /// <summary>
        /// Role map event handler.
        /// </summary>
        /// <param name="document"></param>
        private void OnRoleMap(ReferenceRoot document)
        {
            // Stored for every later name lookup; until this handler runs, the field is null and
            // the lookups receive null.
            this.actualTextProperty = document;
        }


        /// <summary>
        /// Gets value, stating whether the check always applies.
        /// </summary>
        /// <returns></returns>
        public override Boolean AlwaysApplies()
        {
            return true;
        }


        /// <summary>
        /// Gets check instance ID.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckName()
        {
            // The check name is looked up in the localized string resources by numeric key.
            return StringResources.GetString(114058);
        }


        /// <summary>
        /// Gets check instance caption.
        /// </summary>
        /// <returns></returns>
        public override String GetCheckCaption()
        {
            return Assets.Matterhorn.Properties.Resources.CheckCaptionTBodyTag;
        }

        /// <summary>
        /// Document start event handler.
        /// </summary>
        /// <param name="document"></param>
        private void OnDocumentStart(ContentRoot document)
        {
            // Replaced on each document start, so locations are computed against the latest
            // document.
            this.stmLocation = document;
        }

    }
}
