/*
 * Collects the rows of a WCAG report when the save event fires and passes them to SaveReports.
 * Every row is a tuple of a localized key fetched from StringLookup by numeric id, a string value,
 * a bool and an int. Values come from three sources: template resources, the form's edit controls
 * and caption, and detailTree, which is read by a group index and a slot. The rows go into four
 * lists (body rules, result fields, about fields and the test report title). All four are built in
 * one pass and handed to SaveReports together, and none of them is stored on the form.
 */
using System;
using System.Collections.Generic;
using StringLookup = ResourceKeyProvider.StringLookup;

namespace App.PdfUaValidation;

internal partial class MainForm
{
	#region Events

	/// <summary>
	/// Event handler with the usual sender/EventArgs signature, and it reads neither argument. Each
	/// call rebuilds all four lists from the current controls and detailTree, so the saved report
	/// shows whatever those hold when the event fires.
	/// </summary>
	private void SaveWcagReport(object sender, EventArgs e)
	{
		// Header and label rows. Each localized key is paired with a template resource, not a
		// computed value. Of its eleven rows, only the Passed, Warned and Failed column rows carry
		// true in the bool slot, and every int slot is 0.
		List<(string, string, bool, int)> rulesBody = new List<(string, string, bool, int)>
		{
			(StringLookup.GetMessage(26528),PAC.Properties.Resources.Template_H2_Document, false,0),
			(StringLookup.GetMessage(26554),PAC.Properties.Resources.Template_H2_Result, false,0),
			(StringLookup.GetMessage(26576),PAC.Properties.Resources.Template_TH_Checkpoint, false,0),
			(StringLookup.GetMessage(26596) ,PAC.Properties.Resources.Template_TH_Passed, true,0),
			(StringLookup.GetMessage(26616),PAC.Properties.Resources.Template_TH_Warned, true,0),
			(StringLookup.GetMessage(26636),PAC.Properties.Resources.Template_TH_Failed, true,0),
			(StringLookup.GetMessage(26656) ,PAC.Properties.Resources.Template_TH_Perceivable, false,0),
			(StringLookup.GetMessage(27616) ,PAC.Properties.Resources.Template_TH_Operable, false,0),
			(StringLookup.GetMessage(26696) ,PAC.Properties.Resources.Template_TH_Understandable, false,0),
			(StringLookup.GetMessage(29290),PAC.Properties.Resources.Template_TH_Robust, false,0),
			(StringLookup.GetMessage(26718),PAC.Properties.Resources.Template_H2_About_PAC, false,0)
		};

		// Fields read from the form's edit controls, each through SingletonHolder124.Invoke with
		// Instance2. Only the creatorEdit and noteEdit values pass through TruncateText. Both
		// calls use 50 and differ only in the last flag. The other four values go in unchanged,
		// and the last three of the six rows carry true.
		List<(string, string, bool, int)> arrKvNameVal = new List<(string, string, bool, int)>
		{
			(StringLookup.GetMessage(26746),TruncateText(SingletonHolder124.Invoke(creatorEdit,SingletonHolder124.Instance2),50,false),false,0)
			,(StringLookup.GetMessage(26772),TruncateText(SingletonHolder124.Invoke(noteEdit,SingletonHolder124.Instance2),50,true),false,0)
			,(StringLookup.GetMessage(26804),SingletonHolder124.Invoke(amountEdit,SingletonHolder124.Instance2),false,0)
			,(StringLookup.GetMessage(26836),SingletonHolder124.Invoke(authorEdit,SingletonHolder124.Instance2),true,0)
			,(StringLookup.GetMessage(26860),SingletonHolder124.Invoke(countEdit,SingletonHolder124.Instance2),true,0)
			,(StringLookup.GetMessage(26886),SingletonHolder124.Invoke(nameEdit,SingletonHolder124.Instance2),true,0)
		};

		string dateKey = StringLookup.GetMessage(26910);
		// DateFormatter.Invoke takes the date by ref, so the value from SingletonHolder127 has to
		// sit in a local variable and cannot be passed inline. The format string is also fetched
		// from StringLookup by id.
		DateTime now = SingletonHolder127.Invoke(SingletonHolder127.Instance);
		// Appended after the six edit-control rows, so the date row always comes right after them
		// in the list.
		arrKvNameVal.Add(
			(dateKey,DateFormatter.Invoke(ref now,StringLookup.GetMessage(26944),DateFormatter.Instance),false,0));

		// Both the key and the value come from StringLookup, so this row carries neither a
		// template resource nor form data.
		arrKvNameVal.Add((StringLookup.GetMessage(26980),StringLookup.GetMessage(29312),false,0));
		// First of thirteen heading rows that split the checkpoint rows into groups. These
		// headings are the only rows in this list with 1 in the int slot, and each one is followed
		// by exactly three value rows.
		arrKvNameVal.Add((StringLookup.GetMessage(27032),PAC.Properties.Resources.Template_TH_Text_Alternatives,false,1));
		// Every value row uses the same chain of calls. NodeFinder.Invoke is applied to
		// detailTree. SharedStateHolder42.Invoke then receives the group index (0 for this group).
		// SingletonHolder073.Invoke receives the slot (1, 2 or 3). Finally
		// SingletonHolder124.Invoke with Instance, not the Instance2 used for the controls,
		// produces the string. NodeFinder.Invoke runs again for each row and its result is not
		// reused.
		arrKvNameVal.Add((StringLookup.GetMessage(29332),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),0,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29390),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),0,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29448),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),0,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(27184)
		,PAC.Properties.Resources.Template_TH_Time_Based_Media,false,1));
		// For example, this row passes 1 to SharedStateHolder42 and 1 to SingletonHolder073, and
		// the row after it passes 1 and 2. A row copied into another group without changing its
		// first number would show the data of the wrong group.
		arrKvNameVal.Add((StringLookup.GetMessage(29506),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),1,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29562),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),1,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29618),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),1,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 2. Its three value rows below pass 2 to SharedStateHolder42 and
		// slots 1 to 3 to SingletonHolder073.
		arrKvNameVal.Add((StringLookup.GetMessage(27306),PAC.Properties.Resources.Template_TH_Adaptable,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(29674),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),2,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29716),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),2,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29758),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),2,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 3. The group index rises by one with each heading, in step with
		// the order in which the headings are appended.
		arrKvNameVal.Add((StringLookup.GetMessage(27440)
		,PAC.Properties.Resources.Template_TH_Distinguishable,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(29800),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),3,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29854),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),3,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(29908),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),3,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 4. Its key id is smaller than those of the earlier headings, so
		// the message ids are not in list order. A row's place in the report comes only from where
		// it is added here.
		arrKvNameVal.Add((StringLookup.GetMessage(26676),PAC.Properties.Resources.Template_TH_Keyboard_Accessible,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(29962),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),4,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30024),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),4,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30086),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),4,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 5. The same pattern runs through to index 12, giving thirteen
		// groups of three value rows. That makes 39 checkpoint values in all, each flagged true.
		arrKvNameVal.Add((StringLookup.GetMessage(27804),PAC.Properties.Resources.Template_TH_Enough_Time,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30148),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),5,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30194),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),5,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30240),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),5,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 6. Its value rows pass 6 to SharedStateHolder42.
		arrKvNameVal.Add((StringLookup.GetMessage(28004)
		,PAC.Properties.Resources.Template_TH_Seizures_And_Physical_Reactions,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30286),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),6,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30372),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),6,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30458),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),6,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 7.
		arrKvNameVal.Add((StringLookup.GetMessage(28180)
		,PAC.Properties.Resources.Template_TH_Navigable,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30544),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),7,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30586),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),7,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30628),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),7,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 8.
		arrKvNameVal.Add((StringLookup.GetMessage(28346)
		,PAC.Properties.Resources.Template_TH_Input_Modalities,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30670),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),8,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30726),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),8,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30782),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),8,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 9.
		arrKvNameVal.Add((StringLookup.GetMessage(28584)
		,PAC.Properties.Resources.Template_TH_Readable,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30838),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),9,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30878),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),9,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(30918),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),9,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 10.
		arrKvNameVal.Add((StringLookup.GetMessage(28726)
		,PAC.Properties.Resources.Template_TH_Predictable,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(30958),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),10,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31004),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),10,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31050),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),10,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 11.
		arrKvNameVal.Add((StringLookup.GetMessage(31096)
		,PAC.Properties.Resources.Template_TH_Input_Assistance,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(31118),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),11,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31174),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),11,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31230),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),11,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Heading for group index 12, the last group read from detailTree. Every row added after
		// this group takes its value from a resource, the version calls or StringLookup.
		arrKvNameVal.Add((StringLookup.GetMessage(31286)
		,PAC.Properties.Resources.Template_TH_Compatible,false,1));
		arrKvNameVal.Add((StringLookup.GetMessage(31308),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),12,SharedStateHolder42.Instance),1,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31352),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),12,SharedStateHolder42.Instance),2,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		arrKvNameVal.Add((StringLookup.GetMessage(31396),SingletonHolder124.Invoke(SingletonHolder073.Invoke(SharedStateHolder42.Invoke(NodeFinder.Invoke(detailTree, NodeFinder.Instance),12,SharedStateHolder42.Instance),3,SingletonHolder073.Instance2),SingletonHolder124.Instance),true,0));
		// Version label row. Unlike the group headings it has 0 in the int slot, so it is not
		// marked like the checkpoint group headings.
		arrKvNameVal.Add((StringLookup.GetMessage(28922)
		,PAC.Properties.Resources.Template_Lbl_Version,false,0));

		string versionKey = StringLookup.GetMessage(28948);
		// The version string comes from a chain of calls that starts at ReportNames.Invoke and
		// ReportVersion.Invoke, passes through SingletonHolder109, and ends in
		// SingletonHolder124.Invoke with Instance, the same last step the checkpoint rows use.
		string version = SingletonHolder124.Invoke(SingletonHolder109.Invoke(ReportVersion.Invoke(ReportNames.Invoke(ReportNames.Instance),ReportVersion.Instance),SingletonHolder109.Instance),SingletonHolder124.Instance);
		// buildNumber is a nullable int taken from StartupApp.Program.DefaultExitCode. When it has
		// no value the suffix is the empty string, and the version row is still built from the
		// version part alone.
		int? buildNumber = StartupApp.Program.DefaultExitCode;
		// GetValueOrDefault runs only on the branch where HasValue is true, so it returns the
		// stored number and never the default 0. That number is formatted through
		// SharedStateHolder01.Invoke with the message fetched by id 1092.
		string buildSuffix = buildNumber.HasValue
			? SharedStateHolder01.Invoke(StringLookup.GetMessage(1092),buildNumber.GetValueOrDefault(),SharedStateHolder01.Primary)
			: string.Empty;
		// SingletonHolder101.CreateBandTemplate combines the version and the possibly empty suffix
		// into the value of this one row. Like the other label rows near the end, the row keeps
		// false and 0.
		arrKvNameVal.Add(
			(versionKey
			,	SingletonHolder101.CreateBandTemplate(version,buildSuffix,SingletonHolder101.Instance),
			false,0)
			);

		// OS row, whose value is a template resource.
		arrKvNameVal.Add((StringLookup.GetMessage(28978),PAC.Properties.Resources.Template_Lbl_OS,false,0));
		// Last row added to the list. As with the row at 44, both key and value come straight from
		// StringLookup.
		arrKvNameVal.Add((StringLookup.GetMessage(29002),StringLookup.GetMessage(29014),false,0));

		// This assignment copies only a reference, so arrKvNameValAbout and arrKvNameVal name the
		// same List object. Every row added above (form fields, date, checkpoint groups, version
		// and OS) is sent as the about list, and a later Add through either name would show up in
		// both.
		List<(string, string, bool, int)> arrKvNameValAbout = arrKvNameVal;

		// Result fields. Eight rows take template resources, and one reads pathCaption through
		// SingletonHolder124.Invoke with Instance2, the same call used for the edit controls.
		// Tags, Pages and Size are the only rows here flagged true, and all int slots are 0.
		List<(string, string, bool, int)> arrKvNameValResult = new List<(string, string, bool, int)>
        {
            (StringLookup.GetMessage(29032),PAC.Properties.Resources.Template_Lbl_Title,false,0),
            (StringLookup.GetMessage(29054),PAC.Properties.Resources.Template_Lbl_Filename,false,0),
            (StringLookup.GetMessage(29082),PAC.Properties.Resources.Template_Lbl_Language,false,0),
            (StringLookup.GetMessage(29110),PAC.Properties.Resources.Template_Lbl_Tags,true,0),
            (StringLookup.GetMessage(29130),PAC.Properties.Resources.Template_Lbl_Pages,true,0),
            (StringLookup.GetMessage(29152),PAC.Properties.Resources.Template_Lbl_Size,true,0),
            (StringLookup.GetMessage(29172), SingletonHolder124.Invoke(pathCaption, SingletonHolder124.Instance2),false,0),
            (StringLookup.GetMessage(29192),PAC.Properties.Resources.Template_Lbl_Date_Time,false,0),
            (StringLookup.GetMessage(29222),PAC.Properties.Resources.Template_Lbl_Standard,false,0)
        };

		// A list with a single row holding the H1 title. Its int is 1, the same value the
		// checkpoint group headings use.
		List<(string, string, bool, int)> arrKvNameValTestReport = new List<(string, string, bool, int)>
		{
			(StringLookup.GetMessage(29250),PAC.Properties.Resources.Template_H1_PAC_Test_Report,false,1)
		};

		// The first argument is the literal true. The lists are passed in the order rules, result,
		// about, test report, which is not the order they were built in. All four share one tuple
		// type, so swapping two of them would still compile and would put rows in the wrong part
		// of the report.
		SaveReports(true,
			rulesBody,
			arrKvNameValResult,
			arrKvNameValAbout,
			arrKvNameValTestReport
			);
	}

	#endregion
}
