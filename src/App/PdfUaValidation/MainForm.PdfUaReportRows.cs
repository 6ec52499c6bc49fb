/*
 * Collects the text for the validation report into four lists of rows and passes them to
 * SaveReports, which does all the writing. Each row is a tuple of a key string from
 * ResourceKeyProvider.StringLookup, a value, a flag and a number; this method only sets the flag
 * and number and never reads them. Headings and labels mostly take their values from the resource
 * templates. The details list mixes form field values, the current date, passed, warned and failed
 * counts read from errorTree for eleven categories, and version text. The counts come from
 * whatever errorTree holds when the handler runs.
 */
namespace App.PdfUaValidation
{
    internal partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The method has an event-handler signature, but it never reads sender or e, so it does
        /// the same thing whichever control raises it. It builds every row first and only then
        /// makes a single call to SaveReports at the end.
        /// </summary>
        private void SavePdfUaReport(object sender, System.EventArgs e)
        {
            // This list gets ten rows. Every key comes from GetMessage with an integer argument,
            // and every value is a template string from PAC.Properties.Resources. The number is 0
            // in every row.
            System.Collections.Generic.List<(string, string, bool, int)> headings = new System.Collections.Generic.List<(string, string, bool, int)>();
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550902706), PAC.Properties.Resources.Template_H2_Document, false, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233165144), PAC.Properties.Resources.Template_H2_Result, false, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118522667), PAC.Properties.Resources.Template_TH_Checkpoint, false, 0));
            // The passed, warned and failed heading rows are the only rows in this list with the
            // flag set to true. The code that reads the flag decides what it means.
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(8168037 ^ 8177025), PAC.Properties.Resources.Template_TH_Passed, true, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191064997), PAC.Properties.Resources.Template_TH_Warned, true, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334716854), PAC.Properties.Resources.Template_TH_Failed, true, 0));
            // These three heading rows add more captions to the same list. None of them is tied to
            // the category indexes used further down.
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481024890), PAC.Properties.Resources.Template_TH_Basic_Requirements, false, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346853280), PAC.Properties.Resources.Template_TH_Logical_Structure, false, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334716914), PAC.Properties.Resources.Template_TH_Metadata_And_Settings, false, 0));
            headings.Add((ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028613536), PAC.Properties.Resources.Template_H2_About_PAC, false, 0));

            // This list is filled from the form first. Later it is extended through the detailRows
            // and descriptions aliases, so its first six rows are always these form values.
            System.Collections.Generic.List<(string, string, bool, int)> details = new System.Collections.Generic.List<(string, string, bool, int)>();
            // The creatorEdit and noteEdit values go through TruncateText with a limit of 50. The
            // third argument is false for the creator row and true for the note row. The other
            // form values are added untruncated, so a long value in those fields reaches the
            // report at full length.
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191066151), TruncateText(SingletonHolder124.Invoke(creatorEdit, SingletonHolder124.Instance2), 50, false), false, 0));
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531710566), TruncateText(SingletonHolder124.Invoke(noteEdit, SingletonHolder124.Instance2), 50, true), false, 0));
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474218540), SingletonHolder124.Invoke(amountEdit, SingletonHolder124.Instance2), false, 0));
            // The author, count and name rows set the flag to true. The first three form rows
            // leave it false.
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703111997), SingletonHolder124.Invoke(authorEdit, SingletonHolder124.Instance2), true, 0));
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(-1114473912 ^ -1114500444), SingletonHolder124.Invoke(countEdit, SingletonHolder124.Instance2), true, 0));
            details.Add((ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673363130), SingletonHolder124.Invoke(nameEdit, SingletonHolder124.Instance2), true, 0));

            // detailRows is a second reference to the same List, not a copy. Every Add through it
            // extends details, and rows keep their insertion order: six form rows, the date, a
            // lookup-only row, then the category blocks.
            System.Collections.Generic.List<(string, string, bool, int)> detailRows = details;
            string dateLabel = ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831750870);
            // The current date is stored in a local variable because DateFormatter takes it by
            // ref. The date layout is a format string fetched from the lookup, so changing that
            // entry changes how the date appears.
            System.DateTime reportDate = SingletonHolder127.Invoke(SingletonHolder127.Instance);
            detailRows.Add((dateLabel, DateFormatter.Invoke(ref reportDate, ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587821647), DateFormatter.Instance), false, 0));
            // Both the key and the value of this row come from the lookup rather than from a
            // template or a form field.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356878204), ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364806103), false, 0));
            // This PDF syntax caption row opens category index 0. The three count rows that follow
            // it belong to that category.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495419492), PAC.Properties.Resources.Template_TH_PDF_Syntax, false, 0));

            // Each category gets a fixed pattern: one caption row taken from the resources, then
            // three result rows. The three rows read the same node of errorTree, first by the
            // category index and then by column 1, 2 and 3. These are the passed, warned and
            // failed counts, in the same order as the passed, warned and failed headings above.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481024758), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 0, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            // Each count row calls NodeFinder.Invoke on errorTree again instead of reusing a
            // previous result. The 33 count rows therefore make 33 separate lookups, and each row
            // reflects errorTree as it is at that call.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819407487), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 0, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626505572), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 0, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Fonts caption opens category index 1. Each new caption raises the index passed
            // to SharedStateHolder42 by one. Inserting a category here would mean renumbering
            // every later block: for example, Content would move from 2 to 3.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136148182), PAC.Properties.Resources.Template_TH_Fonts, false, 0));

            // In this block and every later one, the column argument stays 1, 2, 3 in that order.
            // Only the category index changes from block to block.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625510313), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 1, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374790214), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 1, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357424512), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 1, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Content caption opens category index 2. Its three rows read columns 1 to 3 of
            // that node.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610988926), PAC.Properties.Resources.Template_TH_Content, false, 0));

            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169252582), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 2, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127438158), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 2, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413882742), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 2, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Embedded Files caption opens category index 3.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478521702), PAC.Properties.Resources.Template_TH_Embedded_Files, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695697115), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 3, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102343446), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 3, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-944356776 ^ -944363020), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 3, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Natural Language caption opens category index 4. Its rows follow the same
            // caption-then-three-counts pattern.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 195998097), PAC.Properties.Resources.Template_TH_Natural_Language, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744583235), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 4, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121111291), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 4, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531711638), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 4, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Structure Elements caption opens category index 5.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856046535), PAC.Properties.Resources.Template_TH_Structure_Elements, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68304245), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 5, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879840439), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 5, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197851742), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 5, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Structure Tree caption opens category index 6.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958188874), PAC.Properties.Resources.Template_TH_Structure_Tree, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88739035), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 6, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(478528086)) ^ -478523386), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 6, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -359002077), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 6, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Role Mapping caption opens category index 7.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703111677), PAC.Properties.Resources.Template_TH_Role_Mapping, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413883478), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 7, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129534934), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 7, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495420278), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 7, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Alternative Descriptions caption opens category index 8.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319665666), PAC.Properties.Resources.Template_TH_Alternative_Descriptions, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580549367), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 8, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252982027), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 8, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288074944), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 8, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // The Metadata caption opens category index 9. It is a different template from the
            // Metadata_And_Settings heading in the headings list.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-750021935 + 925023051) ^ 174989748), PAC.Properties.Resources.Template_TH_Metadata, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-121138903 ^ -121110889), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 9, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744584273), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 9, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028615664), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 9, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // Document Settings is the last category, at index 10. That gives eleven categories,
            // numbered 0 to 10, with 11 caption rows and 33 count rows in all.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730525676), PAC.Properties.Resources.Template_TH_Document_Settings, false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037946623), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 10, SharedStateHolder42.Instance), (object)1, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989829365), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 10, SharedStateHolder42.Instance), (object)2, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1495409660 ^ 1495421756), SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(errorTree, NodeFinder.Instance), 10, SharedStateHolder42.Instance), (object)3, SingletonHolder073.Instance2), SingletonHolder124.Instance), true, 0));

            // After the category blocks come the version and environment rows. This caption row
            // uses the version label template.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057179819), PAC.Properties.Resources.Template_Lbl_Version, false, 0));
            string versionLabel = ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856041039);
            // The version text is produced by a chain of calls, each taking the result of the one
            // before it: ReportNames, then ReportVersion, then SingletonHolder109, then
            // SingletonHolder124.
            string versionText = SingletonHolder124.Invoke(SingletonHolder109.Invoke(ReportVersion.Invoke(ReportNames.Invoke(ReportNames.Instance), ReportVersion.Instance), SingletonHolder109.Instance), SingletonHolder124.Instance);
            // DefaultExitCode is nullable. When it has no value, the suffix is string.Empty. When
            // it has one, the suffix is built from a lookup pattern with the boxed value as its
            // argument; for example, a value of 3 is passed as (object)3.
            int? exitCode = StartupApp.Program.DefaultExitCode;
            string versionSuffix = exitCode.HasValue
                ? SharedStateHolder01.Invoke(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-752338447 - 2134332228) ^ 1408295657), (object)exitCode.Value, SharedStateHolder01.Primary)
                : string.Empty;
            // SingletonHolder101 combines the version text and the suffix into this row's value.
            // When no exit code is set, it receives an empty suffix rather than null.
            detailRows.Add((versionLabel, SingletonHolder101.Invoke(versionText, versionSuffix, SingletonHolder101.Instance), false, 0));
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252975393), PAC.Properties.Resources.Template_Lbl_OS, false, 0));
            // The final detail row also takes both its key and its value from the lookup. At this
            // point the list holds 56 rows: 6 form rows, 3 date and syntax rows, 11 captions, 33
            // counts and 3 closing rows.
            detailRows.Add((ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -359003007), ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683432918), false, 0));

            // descriptions is a third reference to the one list built above. Passing it to
            // SaveReports passes every row added through details and detailRows.
            System.Collections.Generic.List<(string, string, bool, int)> descriptions = detailRows;

            // The labels list gets nine rows. The tags, pages and size label rows set the flag to
            // true, and the rest leave it false.
            System.Collections.Generic.List<(string, string, bool, int)> labels = new System.Collections.Generic.List<(string, string, bool, int)>();
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424682730), PAC.Properties.Resources.Template_Lbl_Title, false, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983709083), PAC.Properties.Resources.Template_Lbl_Filename, false, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68296799), PAC.Properties.Resources.Template_Lbl_Language, false, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596817094), PAC.Properties.Resources.Template_Lbl_Tags, true, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(1252954643 ^ 1252975577), PAC.Properties.Resources.Template_Lbl_Pages, true, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346846796), PAC.Properties.Resources.Template_Lbl_Size, true, 0));
            // This row's value comes from the fileSizeCaption control, read the same way as the
            // form edits in the details list, not from a template.
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882144191), SingletonHolder124.Invoke(fileSizeCaption, SingletonHolder124.Instance2), false, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097083650), PAC.Properties.Resources.Template_Lbl_Date_Time, false, 0));
            labels.Add((ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(701625477)) ^ -701597347), PAC.Properties.Resources.Template_Lbl_Standard, false, 0));

            // The titles list holds a single row. It is the only row in any of the four lists
            // whose number is 1; every other row uses 0.
            System.Collections.Generic.List<(string, string, bool, int)> titles = new System.Collections.Generic.List<(string, string, bool, int)>();
            titles.Add((ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481018136), PAC.Properties.Resources.Template_H1_PAC_Test_Report, false, 1));

            // The lists are passed in the order headings, labels, descriptions, titles, which is
            // not the order they were built in. All four parameters have the same tuple-list type,
            // so swapping two arguments would still compile but would place rows in the wrong part
            // of the report. The first argument is false.
            SaveReports(false, headings, labels, descriptions, titles);
        }
    }
}
