/*
 * Holds an image collection loaded from the form's resources. The collection is registered in
 * components, so Dispose releases it with the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;

internal class ImagesForm : Form
{
    private IContainer components;
    private ImageCollection imageCollection48;

    public ImagesForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ImagesForm));
        imageCollection48 = new ImageCollection(components);
        ((ISupportInitialize)(imageCollection48)).BeginInit();
        SuspendLayout();
        // 
        // imageCollection48
        // 
        imageCollection48.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(Localization.StringResources.iomkOb79isa(10890))));
        // 
        // ImagesForm
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(284, 262);
        Name = Localization.StringResources.iomkOb79isa(10950);
        Text = Localization.StringResources.iomkOb79isa(10950);
        ((ISupportInitialize)(imageCollection48)).EndInit();
        ResumeLayout(false);
    }
}
