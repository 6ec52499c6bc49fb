/*
 * Presents a wait dialog whose text is shown in a progress panel held by a table layout built in
 * InitializeComponent. The constructor seeds the caption and description from resources, and later
 * SetCaption and SetDescription calls overwrite those same panel slots after updating the base
 * form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace WaitForms
{
    internal class PreviewWaitForm : WaitForm
    {
        public PreviewWaitForm()
        {
            Runtime.StartupController.Initialize();
            // Builds progressPanel, which the calls below need to exist before they can set its
            // text.
            this.InitializeComponent();
            BoolCallProxy.Invoke(this.progressPanel, true, BoolCallProxy.Slot19);
            SharedStateHolder95.Invoke(this.progressPanel, PAC.Properties.Resources.CreatePreview_CreatePreview_Please_Wait, SharedStateHolder95.Slot05);
            SharedStateHolder95.Invoke(this.progressPanel, PAC.Properties.Resources.CreatePreview_CreatePreview_Loading____, SharedStateHolder95.Slot06);
        }

        /// <summary>
        /// Updates base state first, then writes the same slot the constructor seeded with the
        /// initial caption.
        /// </summary>
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            SharedStateHolder95.Invoke(this.progressPanel, caption, SharedStateHolder95.Slot05);
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            SharedStateHolder95.Invoke(this.progressPanel, description, SharedStateHolder95.Slot06);
        }

        protected override void Dispose(bool disposing)
        {
            // The container may be null, so it is checked first; base disposal runs either way.
            if (disposing && this.components != null)
            {
                SingletonHolder119.Invoke(this.components, SingletonHolder119.Instance);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(SharedStateHolder05.Invoke(typeof(PreviewWaitForm).TypeHandle, SharedStateHolder05.Instance));
            this.progressPanel = new ProgressPanel();
            this.tableLayoutPanel = new TableLayoutPanel();
            SingletonHolder119.Invoke(this.tableLayoutPanel, SingletonHolder119.Instance7);
            SingletonHolder119.Invoke(this, SingletonHolder119.LayoutSlot1);
            InstanceHolder51.Invoke(resources, this.progressPanel, ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819414087), InstanceHolder51.Slot1);
            FontPropertySetter.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance), FontStyleResolver.Invoke(FontStyleResolver.Slot1), FontPropertySetter.Slot1);
            BoolCallProxy.Invoke(InstanceHolder18.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance), InstanceHolder18.Slot1), true, BoolCallProxy.Slot6);
            SingletonHolder002.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance2), (Font)InstanceHolder73.Invoke(resources, ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799185588), InstanceHolder73.Slot1), SingletonHolder002.Instance);
            BoolCallProxy.Invoke(InstanceHolder18.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance2), InstanceHolder18.Slot1), true, BoolCallProxy.Slot7);
            SingletonHolder002.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance3), (Font)InstanceHolder73.Invoke(resources, ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057202253), InstanceHolder73.Slot1), SingletonHolder002.Instance);
            BoolCallProxy.Invoke(InstanceHolder18.Invoke(SingletonHolder123.Invoke(this.progressPanel, SingletonHolder123.Instance3), InstanceHolder18.Slot1), true, BoolCallProxy.Slot7);
            SingletonHolder075.Invoke(this.progressPanel, 20, SingletonHolder075.Instance5);
            SharedStateHolder95.Invoke(this.progressPanel, ResourceKeyProvider.StringLookup.GetMessage(171768292 ^ 171769348), SharedStateHolder95.Slot01);
            InstanceHolder51.Invoke(resources, this.tableLayoutPanel, ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413874756), InstanceHolder51.Slot1);
            FontPropertySetter.Invoke(this.tableLayoutPanel, FontStyleResolver.Invoke(FontStyleResolver.Slot1), FontPropertySetter.Slot2);
            TableLayoutAdder.Invoke(SingletonHolder099.Invoke(this.tableLayoutPanel, SingletonHolder099.Instance), this.progressPanel, 0, 0, TableLayoutAdder.Slot1);
            SharedStateHolder95.Invoke(this.tableLayoutPanel, ResourceKeyProvider.StringLookup.GetMessage(453529152 ^ 453527164), SharedStateHolder95.Slot01);
            InstanceHolder51.Invoke(resources, this, ResourceKeyProvider.StringLookup.GetMessage(706479875 << 3 ^ 1356871852), InstanceHolder51.Slot1);
            SingletonHolder056.Invoke(this, AutoScaleMode.Dpi, SingletonHolder056.Instance);
            SingletonHolder086.Invoke(base.Controls, this.tableLayoutPanel, SingletonHolder086.Instance);
            BooleanPropertySetter.Invoke(this, true, BooleanPropertySetter.Slot1);
            SharedStateHolder95.Invoke(this, ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165316432), SharedStateHolder95.Slot02);
            BoolCallProxy.Invoke(this.tableLayoutPanel, false, BoolCallProxy.Slot17);
            BoolCallProxy.Invoke(this, false, BoolCallProxy.Slot3);
            SingletonHolder119.Invoke(this, SingletonHolder119.LayoutSlot2);
        }

        private IContainer components;
        private ProgressPanel progressPanel;
        private TableLayoutPanel tableLayoutPanel;
    }
}
