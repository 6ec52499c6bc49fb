/*
 * Tracks a PDF/UA and WCAG validation run and turns its per-check callbacks into counts and states
 * on two summary objects, then into final status icons and texts. StartValidation builds node sets
 * from two record collections that share one CheckRegistry. It passes the pass and message
 * handlers to each node returned by aD68LcJmBmn, gives the registry its completion and error
 * handlers, and calls TVQ8t2GKtSC with the content root last. Each callback maps its node to a
 * SummaryRecord through FindRecord, bumps a counter, adjusts RecordState and the overall PdfState
 * or WcagState, and refreshes bindings at most every 100 ms. OnCheckCompleted detaches the
 * handlers and flushes bindings, and unless Complete was called first, it shows the results and
 * enables the buttons.
 */
using CaptionedMessages;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using PAC;
using System;
using System.Windows.Forms;

namespace PdfUaChecker
{
    // 在verify Task上注册回调函数 更新UI 显示校验结果
    internal class CheckResultView
    {
        /// <summary>
        /// Built in the constructor around the shared registry; StartValidation wraps it in a new
        /// PdfNodes on each call.
        /// </summary>
        private readonly RecordCollection pdfRecords;

        private readonly RecordCollection wcagRecords;

        /// <summary>
        /// The PDF and WCAG record collections share this one registry. StartValidation gives it
        /// the completion and error handlers and the content root, and Complete calls NT68t47pbyi
        /// on it.
        /// </summary>
        private readonly CheckRegistry registry;

        private readonly CheckSummary pdfSummary; // 用于接收pdf校验结果的计数器；
        private readonly WcagSummary wcagSummary; // 用于接收wcag 校验结果的计数器；

        private readonly ContentRoot contentRoot;

        /// <summary>
        /// Environment.TickCount value at the last binding refresh. It starts at 0 and is used only
        /// by RefreshBindings to space refreshes at least 100 ms apart.
        /// </summary>
        private int lastRefreshTick;

        /// <summary>
        /// Rebuilt on each StartValidation call. OnCheckCompleted walks it again to hand the same
        /// handlers to jH68LLZYgFW and RA58LEiPmE7, so it must still refer to the nodes set up by
        /// StartValidation.
        /// </summary>
        public CheckNode PdfNodes;

        public CheckNode WcagNodes;

        private readonly ProgressPanel pdfProgressPanel;

        private readonly PictureBox pdfStatusPicture;

        private readonly Label pdfStatusLabel;

        // WCAG area
        private readonly ProgressPanel wcagProgressPanel;

        private readonly PictureBox wcagStatusPicture;

        private readonly Label wcagStatusLabel;

        /// <summary>
        /// These three buttons are enabled at the end of OnCheckCompleted, and only when Complete
        /// was not called before it.
        /// </summary>
        private SimpleButton primaryButton;

        private SimpleButton secondaryButton;

        private SimpleButton tertiaryButton;

        /// <summary>
        /// Set once by Complete. When true, OnCheckCompleted still detaches the handlers and
        /// flushes bindings but leaves the status controls and buttons untouched.
        /// </summary>
        private bool completed;

        /// <summary>
        /// Only ever rises. MarkWarned moves 0 to 1, a failure sets 2, and nothing lowers it;
        /// OnCheckCompleted maps 0, 1 and 2 to the passed, warned and failed icon and text.
        /// </summary>
        public int PdfState; // 上下文中pdf的校验结果 - 默认校验状态：本次校验尚未发现有验证失败的条目

        /// <summary>
        /// Follows the same rules as PdfState, for nodes that FindRecord matches to wcagSummary.
        /// </summary>
        public int WcagState; // 上下文中wcag的校验结果 - 默认校验状态：本次校验尚未发现有验证失败的条目

        public CheckResultView(ContentRoot contentRoot, CheckSummary pdfSummary, WcagSummary wcagSummary, ProgressPanel pdfProgressPanel,
            PictureBox pdfStatusPicture, Label pdfStatusLabel, ProgressPanel wcagProgressPanel, PictureBox wcagStatusPicture, Label wcagStatusLabel, SimpleButton primaryButton, SimpleButton secondaryButton, SimpleButton tertiaryButton)
        {
            // Only stores the summaries and controls; no handlers are attached until
            // StartValidation runs.
            this.contentRoot = contentRoot;
            this.pdfSummary = pdfSummary;
            this.wcagSummary = wcagSummary;
            this.pdfProgressPanel = pdfProgressPanel;
            this.pdfStatusPicture = pdfStatusPicture;
            this.primaryButton = primaryButton;

            this.wcagProgressPanel = wcagProgressPanel;
            this.wcagStatusPicture = wcagStatusPicture;
            this.secondaryButton = secondaryButton;
            this.tertiaryButton = tertiaryButton;

            this.pdfStatusLabel = pdfStatusLabel;
            this.wcagStatusLabel = wcagStatusLabel;

            registry = new CheckRegistry();
            // Both collections receive the same registry instance created just above.
            pdfRecords = new PdfRecordCollection(registry); // 为pdf校验结果相加得到统计记录
            wcagRecords = new WcagRecordCollection(registry); // 为WCAG校验结果相加得到统计记录
        }

        // 注册回调函数 处理pdf、wcag等校验结果
        public void StartValidation()
        {
            // 记录校验项目
            PdfNodes = new CheckNode(pdfRecords);
            WcagNodes = new CheckNode(wcagRecords);

            // 为每个检查项目 添加onverify回调函数
            foreach (CheckNode item in PdfNodes.aD68LcJmBmn())
            {
                // Both node sets get the same two handlers. FindRecord later decides from the
                // node's text whether a callback counts toward a PDF or a WCAG record.
                item.vSU8LJjHq7D(OnNodePassed);
                item.Hr78Ltm2iCN(OnNodeMessage);
            }

            foreach (CheckNode item in WcagNodes.aD68LcJmBmn())
            {
                item.vSU8LJjHq7D(OnNodePassed);
                item.Hr78Ltm2iCN(OnNodeMessage);
            }

            // The same OnCheckCompleted handler goes to two registry methods; OnCheckCompleted
            // later passes itself to OAR8EZaaeCd and xnc8ExgMjoT.
            registry.zKA8EDYmdtX(OnCheckCompleted);
            registry.MM78EH6HxG3(OnCheckCompleted);
            registry.Iog8E4ocMps(OnError);

            // Called last, after every handler has been passed on, so any callback raised from
            // this call already reaches OnNodePassed, OnNodeMessage, OnCheckCompleted and OnError.
            registry.TVQ8t2GKtSC(contentRoot);
        }

        private void OnError(Exception ex)
        {
            // Shows only ex.Message, with a localized caption and the Hand (error) icon; counters
            // and states are not changed.
            MessageBox.Show(ex.Message, Localization.StringResources.iomkOb79isa(716), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void Complete()
        {
            // Only the first call sets completed and calls NT68t47pbyi; later calls do nothing.
            if (!completed)
            {
                completed = true;
                registry.NT68t47pbyi();
            }
        }

        private SummaryRecord FindRecord(CheckNode node, out bool isPdf)
        {
            // Compares this text with localized strings in order: eleven map to pdfSummary
            // records, then thirteen map to wcagSummary records. When nothing matches it returns
            // null, and all three callers then ignore the node.
            string text = node.sZh8LyhRbSe().bFRWwnQHYhw();
            isPdf = true;
            if (text == Localization.StringResources.iomkOb79isa(766))
            {
                return pdfSummary.PDFParsable;
            }
            if (text == Localization.StringResources.iomkOb79isa(792))
            {
                return pdfSummary.Fonts;
            }
            if (text == Localization.StringResources.iomkOb79isa(814))
            {
                return pdfSummary.Content;
            }
            if (text == Localization.StringResources.iomkOb79isa(842))
            {
                return pdfSummary.EmbeddedFiles;
            }
            if (text == Localization.StringResources.iomkOb79isa(882))
            {
                return pdfSummary.ocFOOytS2E();
            }
            if (text == Localization.StringResources.iomkOb79isa(926))
            {
                return pdfSummary.IZ1Ol7YEBV();
            }
            if (text == Localization.StringResources.iomkOb79isa(974))
            {
                return pdfSummary.YitO4HTRN4();
            }
            if (text == Localization.StringResources.iomkOb79isa(1002))
            {
                return pdfSummary.QUsOuO66lE();
            }
            if (text == Localization.StringResources.iomkOb79isa(1030))
            {
                return pdfSummary.fgiOsjE2ir();
            }
            if (text == Localization.StringResources.iomkOb79isa(1074))
            {
                return pdfSummary.KhnOaXxISl();
            }
            if (text == Localization.StringResources.iomkOb79isa(1108))
            {
                return pdfSummary.fqWOxqQwjR();
            }
            // Set before the WCAG comparisons, so any text past the PDF group reports isPdf false,
            // whether or not it matches.
            isPdf = false;
            if (text == Localization.StringResources.iomkOb79isa(1154))
            {
                return wcagSummary.VaF5PqyZHt();
            }
            if (text == Localization.StringResources.iomkOb79isa(1216))
            {
                return wcagSummary.EWr568IDfn();
            }
            if (text == Localization.StringResources.iomkOb79isa(1274))
            {
                return wcagSummary.uY251jNANe();
            }
            if (text == Localization.StringResources.iomkOb79isa(1322))
            {
                return wcagSummary.P665AIyF6v();
            }
            if (text == Localization.StringResources.iomkOb79isa(1382))
            {
                return wcagSummary.Go65yBeBo0();
            }
            if (text == Localization.StringResources.iomkOb79isa(1448))
            {
                return wcagSummary.XGW5cG8IAu();
            }
            if (text == Localization.StringResources.iomkOb79isa(1498))
            {
                return wcagSummary.owJ5o5bdGC();
            }
            if (text == Localization.StringResources.iomkOb79isa(1584))
            {
                return wcagSummary.Ck45X3GDXr();
            }
            if (text == Localization.StringResources.iomkOb79isa(1632))
            {
                return wcagSummary.lpR5tUg6qJ();
            }
            if (text == Localization.StringResources.iomkOb79isa(1692))
            {
                return wcagSummary.wKh5j8eXZo();
            }
            if (text == Localization.StringResources.iomkOb79isa(1738))
            {
                return wcagSummary.me35LUZS0k();
            }
            if (text == Localization.StringResources.iomkOb79isa(1790))
            {
                return wcagSummary.BtH5Bs0AAb();
            }
            if (text == Localization.StringResources.iomkOb79isa(1850))
            {
                return wcagSummary.Compatible;
            }
            return null;
        }

        private void OnNodePassed(CheckNode sender, int idx)
        {
            bool isPdf;
            // idx is not used; only the sender's text decides which record is counted.
            SummaryRecord record = FindRecord(sender, out isPdf);
            if (record != null)
            {
                MarkPassed(record);
            }
        }

        private void MarkPassed(SummaryRecord record)
        {
            // Example: a record at RecordState 10 becomes 0 here, while one already at 1 or 2
            // keeps its state. The passed count grows either way.
            SetRecordState(record, 0);
            record.AutomaticPassedCount++;
            record.AutomaticPassedState = 0;
            RefreshBindings();
        }

        // 校验不通过时统计该项目不通过记录；文本反映不符合pdf|wcag规则的记录数；
        private void OnNodeMessage(CheckNode a, CaptionedMessage b)
        {
            // An owner value of 0 is counted as a failure; any other owner value goes to
            // MarkWarned as a warning.
            if ((int)b.GetOwner() == 0)
            {
                bool isPdf;
                SummaryRecord record = FindRecord(a, out isPdf);
                if (record == null)
                {
                    return;
                }
                // A failure always writes RecordState 1 and sets the overall state to 2,
                // overriding earlier passes and warnings.
                SetRecordState(record, 1);
                record.AutomaticFailedCount++;
                record.AutomaticFailedState = 2;
                RefreshBindings();
                if (isPdf)
                {
                    PdfState = 2;
                }
                else
                {
                    WcagState = 2;
                }
            }
            else
            {
                MarkWarned(a);
            }
        }

        private void MarkWarned(CheckNode a)
        {
            bool isPdf;
            SummaryRecord record = FindRecord(a, out isPdf);
            if (record == null)
            {
                return;
            }
            // Follows the same pattern as the failure path but uses the warning counters. The
            // overall state only moves from 0 to 1, so an earlier failure is not downgraded.
            SetRecordState(record, 2); // 设置一条SummaryRecord实例中的纪录状态
            record.AutomaticWarnedCount++;
            record.AutomaticWarnedState = 4;
            RefreshBindings();
            if (isPdf)
            {
                // Example: a PdfState of 2 from an earlier failure stays 2 when this warning
                // arrives, while a PdfState of 0 becomes 1.
                if (PdfState == 0)
                {
                    PdfState = 1;
                }
            }
            else if (WcagState == 0)
            {
                WcagState = 1;
            }
        }

        private void SetRecordState(SummaryRecord record, int state)
        {
            // Orders the states so a failure wins. State 1 is always written, state 2 only over 10
            // or 0, and state 0 only over 10. Trace: 10, then a warning gives 2, a pass leaves 2,
            // a failure gives 1, and a later warning leaves 1. Any other state value returns
            // without a change.
            int recordState = record.RecordState;
            switch (state)
            {
                default:
                    return;
                case 0:
                    if (recordState != 10)
                    {
                        break;
                    }
                    record.RecordState = 0;
                    return;
                case 1:
                    record.RecordState = 1;
                    return;
                case 2:
                    if (recordState != 10 && recordState != 0)
                    {
                        break;
                    }
                    record.RecordState = 2;
                    break;
            }
        }


        // 防止界面死掉
        private void RefreshBindings()
        {
            // Allows one refresh per 100 ms. Example: with lastRefreshTick at 5000, a call at 5060
            // is skipped and a call at 5120 refreshes. Skipped changes stay in the summaries and
            // appear at the next refresh or in OnCheckCompleted's unconditional reset.
            if (Environment.TickCount - lastRefreshTick < 100)
            {
                return;
            }
            pdfSummary.ResetBindings();
            wcagSummary.ResetBindings();
            // Stamped after both resets, so the 100 ms window is measured from the end of this
            // refresh.
            lastRefreshTick = Environment.TickCount;
        }

        private void OnCheckCompleted()
        {
            // Flushes bindings unconditionally, so counts held back by the RefreshBindings
            // throttle are shown.
            pdfSummary.ResetBindings();
            wcagSummary.ResetBindings();
            foreach (CheckNode item in PdfNodes.aD68LcJmBmn())
            {
                // Passes the same handlers used in StartValidation to jH68LLZYgFW and RA58LEiPmE7,
                // and the completion handler to the registry's OAR8EZaaeCd and xnc8ExgMjoT; this
                // runs even when completed is set.
                item.jH68LLZYgFW(OnNodePassed);
                item.RA58LEiPmE7(OnNodeMessage);
            }
            foreach (CheckNode item in WcagNodes.aD68LcJmBmn())
            {
                item.jH68LLZYgFW(OnNodePassed);
                item.RA58LEiPmE7(OnNodeMessage);
            }
            registry.OAR8EZaaeCd(OnCheckCompleted);
            registry.xnc8ExgMjoT(OnCheckCompleted);
            // After Complete, the progress panels stay as they are and the buttons keep their
            // state.
            if (completed)
            {
                return;
            }
            // A PdfState outside 0 to 2 matches no case and leaves the picture and label as they
            // were, though they are still made visible below.
            switch (PdfState)
            {
                case 0:
                    pdfStatusPicture.Image = PAC.Properties.Resources.check1;
                    pdfStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Passed;
                    pdfStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_All_automatically_checkable_PDF_UA_requirements_are_met_;
                    break;
                case 1:
                    pdfStatusPicture.Image = PAC.Properties.Resources.sign_warning;
                    pdfStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Warned;
                    pdfStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_It_s_possible_that_some_PDF_UA_requirements_aren_t_met_;
                    break;
                case 2:
                    pdfStatusPicture.Image = PAC.Properties.Resources.delete;
                    pdfStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Failed;
                    pdfStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_This_PDF_file_is_not_PDF_UA_compliant_;
                    break;
            }
            switch (WcagState)
            {
                case 0:
                    wcagStatusPicture.Image = PAC.Properties.Resources.check1;
                    wcagStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Passed;
                    wcagStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_WCAG2_Passed;
                    break;
                case 1:
                    wcagStatusPicture.Image = PAC.Properties.Resources.sign_warning;
                    wcagStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Warned;
                    wcagStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_WCAG2_Warned;
                    break;
                case 2:
                    wcagStatusPicture.Image = PAC.Properties.Resources.delete;
                    wcagStatusPicture.AccessibleName = PAC.Properties.Resources.ExecutionContext_CheckCompleted_Failed;
                    wcagStatusLabel.Text = PAC.Properties.Resources.ExecutionContext_CheckCompleted_WCAG2_Failed;
                    break;
            }
            // Swaps each progress panel for its status picture and label, then enables the three
            // buttons.
            pdfProgressPanel.Visible = false;
            pdfStatusPicture.Visible = true;
            pdfStatusLabel.Visible = true;
            wcagProgressPanel.Visible = false;
            wcagStatusPicture.Visible = true;
            wcagStatusLabel.Visible = true;
            secondaryButton.Enabled = true;
            tertiaryButton.Enabled = true;
            primaryButton.Enabled = true;
        }
    }
}
