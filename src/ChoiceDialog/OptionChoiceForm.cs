/*
 * Shows a fixed-size dialog of five radio options. The starting option comes from a string read
 * through a chain of helper calls and compared against five looked-up strings. The constructor
 * keeps that starting option in selectedOption, and AcceptButton_Click checks it again later: if
 * the same test still passes for it, the dialog is handled exactly as Cancel. Otherwise the
 * looked-up string for the tested option goes to BadgeHolder with two further looked-up strings,
 * followed by ApplicationControl.Invoke. InitializeComponent builds the layout and wires both
 * button handlers, so it must run before any option field is read.
 */
using System;
using System.Windows.Forms;

namespace ChoiceDialog
{
    internal class OptionChoiceForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once in the constructor to the option matching the string read at startup; it never
        /// follows later clicks, which lets AcceptButton_Click tell whether the starting option
        /// still passes its test.
        /// </summary>
        private readonly RadioButton selectedOption;

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton acceptButton;

        private DevExpress.XtraEditors.SimpleButton cancelButton;

        private RadioButton optionButton1;

        private RadioButton optionButton2;

        private RadioButton optionButton3;

        private RadioButton optionButton4;

        private RadioButton optionButton5;

        public OptionChoiceForm()
        {
            Runtime.StartupController.Initialize();
            // Must come before the comparisons below, because it creates the option fields they
            // assign; until it runs those fields are null.
            InitializeComponent();
            ButtonExtensions.ButtonGroupExtensions.MatchButtonWidths(acceptButton, new DevExpress.XtraEditors.BaseButton[] { cancelButton });
            RadioButton initialOption;
            string savedChoice = SingletonHolder124.Invoke(SingletonHolder124.Invoke(PathCombiner.Invoke(ExtensionHolder.Invoke(ExtensionHolder.Instance), PathCombiner.Instance), SingletonHolder124.Instance5), SingletonHolder124.Instance6);
            // Tried in order against five looked-up strings, and the first match wins.
            if (StringEquality.Invoke(savedChoice, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68918243), StringEquality.Instance))
            {
                initialOption = optionButton1;
            }
            else if (StringEquality.Invoke(savedChoice, ResourceKeyProvider.StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146631717), StringEquality.Instance))
            {
                initialOption = optionButton2;
            }
            else if (StringEquality.Invoke(savedChoice, ResourceKeyProvider.StringLookup.GetMessage(1534115374 << 3 ^ -612003664), StringEquality.Instance))
            {
                initialOption = optionButton3;
            }
            else if (StringEquality.Invoke(savedChoice, ResourceKeyProvider.StringLookup.GetMessage(1092951121 >> 4 ^ 68300813), StringEquality.Instance))
            {
                initialOption = optionButton4;
            }
            else if (StringEquality.Invoke(savedChoice, ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682368322), StringEquality.Instance))
            {
                initialOption = optionButton5;
            }
            else
            {
                // A string that matches none of the five falls back to the first option, the same
                // result as an exact match on the first string.
                initialOption = optionButton1;
            }
            selectedOption = initialOption;
            // Applies SingletonHolder054 with true to the chosen option only; InitializeComponent
            // applies two other settings to all five.
            SingletonHolder054.Invoke(selectedOption, true, SingletonHolder054.Instance15);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after base.OnShown, so the form is already shown when the starting option gets
            // this call.
            EnumeratorHelper.Invoke(selectedOption, EnumeratorHelper.Slot1);
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            // If the starting option still passes this test, nothing is passed on and the form
            // gets the same call CancelButton_Click makes.
            if (EnumeratorHelper.Invoke(selectedOption, EnumeratorHelper.Slot2))
            {
                SingletonHolder119.Invoke(this, SingletonHolder119.Instance6);
                return;
            }
            // This default stands for the first option, and options two to five override it in
            // order. If several of them passed, the last one tested wins.
            string choice = ResourceKeyProvider.StringLookup.GetMessage(2146064048 >> 3 ^ 268249958);
            if (EnumeratorHelper.Invoke(optionButton2, EnumeratorHelper.Slot2))
            {
                choice = ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814259275);
            }
            else if (EnumeratorHelper.Invoke(optionButton3, EnumeratorHelper.Slot2))
            {
                choice = ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424686658);
            }
            else if (EnumeratorHelper.Invoke(optionButton4, EnumeratorHelper.Slot2))
            {
                choice = ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065019504);
            }
            else if (EnumeratorHelper.Invoke(optionButton5, EnumeratorHelper.Slot2))
            {
                choice = ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983704885);
            }
            // The chosen string is the third argument, and ApplicationControl.Invoke runs only
            // after this call returns.
            BadgeHolder.Invoke(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630140438), ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102320194), choice, BadgeHolder.Instance);
            ApplicationControl.Invoke(ApplicationControl.Instance);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            SingletonHolder119.Invoke(this, SingletonHolder119.Instance6);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases components only on an explicit dispose, not from a finalizer.
                SingletonHolder119.Invoke(components, SingletonHolder119.Instance);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label at column 0 row 0, the options at column 0 rows 2 to 6 and the buttons
        /// at columns 1 and 3 of row 8. It applies SingletonHolder091 with 4 to the label and to
        /// each option.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(SharedStateHolder05.Invoke(typeof(OptionChoiceForm).TypeHandle, SharedStateHolder05.Instance));
            acceptButton = new DevExpress.XtraEditors.SimpleButton();
            optionButton1 = new RadioButton();
            optionButton2 = new RadioButton();
            optionButton3 = new RadioButton();
            optionButton4 = new RadioButton();
            optionButton5 = new RadioButton();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            DevExpress.XtraEditors.LabelControl labelControl = new DevExpress.XtraEditors.LabelControl();
            SingletonHolder119.Invoke(tableLayoutPanel, SingletonHolder119.Instance7);
            SingletonHolder119.Invoke(this, SingletonHolder119.Instance8);
            InstanceHolder51.Invoke(resources, tableLayoutPanel, ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856055655), InstanceHolder51.Slot1);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), labelControl, 0, 0, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), acceptButton, 1, 8, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), optionButton1, 0, 2, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), optionButton2, 0, 3, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), optionButton3, 0, 4, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), optionButton4, 0, 5, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), optionButton5, 0, 6, TableLayoutAdder.Instance);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(tableLayoutPanel, SingletonHolder099.Instance), cancelButton, 3, 8, TableLayoutAdder.Instance);
            SharedStateHolder95.Invoke(tableLayoutPanel, ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084337757), SharedStateHolder95.Slot01);
            PropertyHolder.Invoke(LabelSettings.Invoke(SharedStateHolder79.Invoke(labelControl, SharedStateHolder79.Primary), LabelSettings.Instance), true, PropertyHolder.Slot2);
            SharedStateHolder49.Invoke(WordWrapSettings.Invoke(SharedStateHolder79.Invoke(labelControl, SharedStateHolder79.Primary), WordWrapSettings.Instance), DevExpress.Utils.WordWrap.NoWrap, SharedStateHolder49.Instance);
            InstanceHolder51.Invoke(resources, labelControl, ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008830223), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, labelControl, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(labelControl, ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196008555), SharedStateHolder95.Slot01);
            ButtonDialogResult.Invoke(acceptButton, System.Windows.Forms.DialogResult.Cancel, ButtonDialogResult.Instance);
            InstanceHolder51.Invoke(resources, acceptButton, ResourceKeyProvider.StringLookup.GetMessage(418494475 ^ -1738726127 ^ -2136146654), InstanceHolder51.Slot1);
            SharedStateHolder95.Invoke(acceptButton, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469634681), SharedStateHolder95.Slot01);
            FileHolder.Invoke(acceptButton, new EventHandler(AcceptButton_Click), FileHolder.Slot1);
            InstanceHolder51.Invoke(resources, optionButton1, ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118523171), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, optionButton1, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(optionButton1, ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958185974), SharedStateHolder95.Slot01);
            SingletonHolder054.Invoke(optionButton1, true, SingletonHolder054.Instance16);
            SingletonHolder054.Invoke(optionButton1, true, SingletonHolder054.Instance17);
            InstanceHolder51.Invoke(resources, optionButton2, ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701576344), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, optionButton2, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(optionButton2, ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878232318), SharedStateHolder95.Slot01);
            SingletonHolder054.Invoke(optionButton2, true, SingletonHolder054.Instance16);
            SingletonHolder054.Invoke(optionButton2, true, SingletonHolder054.Instance17);
            InstanceHolder51.Invoke(resources, optionButton3, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902913687), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, optionButton3, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(optionButton3, ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515420144), SharedStateHolder95.Slot01);
            SingletonHolder054.Invoke(optionButton3, true, SingletonHolder054.Instance16);
            SingletonHolder054.Invoke(optionButton3, true, SingletonHolder054.Instance17);
            InstanceHolder51.Invoke(resources, optionButton4, ResourceKeyProvider.StringLookup.GetMessage(-620508039 ^ -98062408 ^ 556007821), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, optionButton4, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(optionButton4, ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730529170), SharedStateHolder95.Slot01);
            SingletonHolder054.Invoke(optionButton4, true, SingletonHolder054.Instance16);
            SingletonHolder054.Invoke(optionButton4, true, SingletonHolder054.Instance17);
            InstanceHolder51.Invoke(resources, optionButton5, ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634066639), InstanceHolder51.Slot1);
            SingletonHolder091.Invoke(tableLayoutPanel, optionButton5, 4, SingletonHolder091.Instance);
            SharedStateHolder95.Invoke(optionButton5, ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364804135), SharedStateHolder95.Slot01);
            SingletonHolder054.Invoke(optionButton5, true, SingletonHolder054.Instance16);
            SingletonHolder054.Invoke(optionButton5, true, SingletonHolder054.Instance17);
            ButtonDialogResult.Invoke(cancelButton, System.Windows.Forms.DialogResult.Cancel, ButtonDialogResult.Instance);
            InstanceHolder51.Invoke(resources, cancelButton, ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531712106), InstanceHolder51.Slot1);
            SharedStateHolder95.Invoke(cancelButton, ResourceKeyProvider.StringLookup.GetMessage(-2126818246 >> 2 ^ -531712106), SharedStateHolder95.Slot01);
            FileHolder.Invoke(cancelButton, new EventHandler(CancelButton_Click), FileHolder.Slot1);
            InstanceHolder51.Invoke(resources, this, ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596821444), InstanceHolder51.Slot1);
            SingletonHolder056.Invoke(this, System.Windows.Forms.AutoScaleMode.Font, SingletonHolder056.Instance);
            SingletonHolder078.Invoke(this, cancelButton, SingletonHolder078.Instance);
            SingletonHolder086.Invoke(base.Controls, tableLayoutPanel, SingletonHolder086.Instance);
            SharedStateHolder61.Invoke(this, System.Windows.Forms.FormBorderStyle.FixedSingle, SharedStateHolder61.Instance);
            PropertyHolder.Invoke(SharedStateHolder75.Invoke(this, SharedStateHolder75.Instance), false, PropertyHolder.Slot13);
            PropertyHolder.Invoke(this, false, PropertyHolder.Slot14);
            PropertyHolder.Invoke(this, false, PropertyHolder.Slot15);
            SharedStateHolder95.Invoke(this, ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 481022446), SharedStateHolder95.Slot02);
            PropertyHolder.Invoke(this, false, PropertyHolder.Slot16);
            PropertyHolder.Invoke(tableLayoutPanel, false, PropertyHolder.Slot17);
            SingletonHolder119.Invoke(tableLayoutPanel, SingletonHolder119.Instance19);
            PropertyHolder.Invoke(this, false, PropertyHolder.Slot18);
        }
    }
}
