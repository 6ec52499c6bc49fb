/*
 * Opens the checked PDF's preview and statistics windows and builds the parts that SaveReports
 * places into the report template: a status stamp, a rendered snapshot of the first page, glyph
 * sets for font subsetting, and structure elements found by ID. OnPreviewClick and
 * OnStatisticsClick share document2, which is opened on first use and then reused. The preview
 * needs the WebView2 runtime and offers to install it when it is missing. AddAnnotationToNode
 * attaches a built shape to the marked content of the element that FindTreeNodeByName returns.
 * Both image builders take an extended-layout flag, which places their images 10 units higher than
 * without it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using App.Errors;
using PdfReport;
using AboutDialog;
using ChoiceDialogs;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Elements2;
using ErrorDialog;
using Geometry4;
using Geometry6;
using ImageEncoding;
using MarkedContentRefs;
using Microsoft.Web.WebView2.Core;
using OpenTypeFonts;
using PAC.Validation;
using PdfStatistics;
using PdfStructure;
using ParentTrees;
using SkiaSharp;
using SkiaSharp.Views.Desktop;
using Tagging;
using TallComponents.PDF.Rasterizer;
using StructureTrees;
using WebViewHost;
using PdfFiles;

namespace App.PdfUaValidation
{
    internal partial class MainForm : XtraForm
    {
        private void OnPreviewClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // document2 is parsed once from filePath and kept, so the preview and statistics
                // windows share it; a parse failure leaves it null, so the next click tries again.
                if (document2 == null)
                    document2 = PageDocument.OpenFile(filePath);
            }
            catch (PageException)
            {
                XtraMessageBox.Show(this, PAC.Properties.Resources.MainForm_buttonStructuralView_Click_PDF_not_parsable_, PAC.Properties.Resources.MainForm_buttonStructuralView_Click_Parsing_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = Cursors.Default;
            try
            {
                // This call throws WebView2RuntimeNotFoundException when no WebView2 runtime is
                // installed, which sends control to the install path instead of the preview.
                CoreWebView2Environment.GetAvailableBrowserVersionString(null);
                ShowPreviewForm();
            }
            catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
            {
                using (var choiceDialog = new ChoiceDialogForm())
                {
                    if (choiceDialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    try
                    {
                        // The installer goes into a new GUID-named folder under the temp path, so
                        // FileMode.CreateNew does not meet an earlier download; the folder is
                        // deleted after the installer exits.
                        string tempDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                        Directory.CreateDirectory(tempDirectory);
                        string setupPath = Path.Combine(tempDirectory, ResourceKeyProvider.StringLookup.GetMessage(25378));

                        using (Stream stream = new HttpClient().GetStreamAsync(ResourceKeyProvider.StringLookup.GetMessage(25408)).Result)
                        using (var fileStream = new FileStream(setupPath, FileMode.CreateNew))
                        {
                            stream.CopyToAsync(fileStream).Wait();
                            fileStream.Close();
                            // Waiting for the installer to exit makes the retry below run only
                            // after setup has finished.
                            using (var process = Process.Start(setupPath, ResourceKeyProvider.StringLookup.GetMessage(25510)))
                                process?.WaitForExit();
                            new DirectoryInfo(tempDirectory).Delete(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        using (var errorForm = new ErrorForm(PAC.Properties.Resources.MainForm_WebView2InstallationFailed_Text, ex))
                            errorForm.ShowDialog();
                        return;
                    }
                }
                // After an install the handler calls itself to retry, so if the runtime is still
                // missing the user is asked again.
                OnPreviewClick(sender, e);
            }
        }

        private void ShowPreviewForm()
        {
            if (previewForm == null)
                previewForm = new WebViewForm();
            previewForm.Text = string.Format(PAC.Properties.Resources.WindowCaptionPreview, Path.GetFileName(filePath));
            previewForm.NavigateTo(previewUri);
            previewForm.ShowDialog(this);
            // After the modal preview returns, the form is kept for the next call while previewUri
            // is set; when previewUri is null it is closed and dropped, so the next call creates a
            // new one.
            lock (document2)
            {
                if (previewUri != null)
                    return;
                previewForm.Close();
                previewForm = null;
            }
        }

        private void OnStatisticsClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (document2 == null)
                    document2 = PageDocument.OpenFile(filePath);
            }
            catch (PageException)
            {
                XtraMessageBox.Show(this, PAC.Properties.Resources.MainForm_buttonStructuralView_Click_PDF_not_parsable_, PAC.Properties.Resources.MainForm_buttonStructuralView_Click_Parsing_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = Cursors.Default;
            using (var statisticsForm = new StatisticsForm(document2))
            {
                statisticsForm.Text = string.Format(PAC.Properties.Resources.WindowCaptionStatistics, Path.GetFileName(filePath));
                statisticsForm.ShowDialog(this);
            }
        }

        private void OnPreviewClosed(object sender, EventArgs e)
        {
            ResetControlStates(false);
        }

        private void OnGetStateImage(object sender, GetStateImageEventArgs e)
        {
            // This reads the same int column as OnTreeGetStateImage but sets the state image
            // instead of the node image.
            e.StateImageIndex = (int)e.Node.GetValue(ResourceKeyProvider.StringLookup.GetMessage(25530));
        }

        private ShapeBase RenderStatusStamp(ConstraintHost host, CheckSeverity severity, bool extendedLayout)
        {
            SvgImage icon;
            // Only Passed, Warned and Failed have a stamp icon; any other severity, such as
            // Incomplete or Terminated, throws, so callers must pass one of these three.
            switch (severity)
            {
                case CheckSeverity.Passed:
                    icon = PAC.Properties.Resources.check2;
                    break;
                case CheckSeverity.Warned:
                    icon = PAC.Properties.Resources.sign_warning1;
                    break;
                case CheckSeverity.Failed:
                    icon = PAC.Properties.Resources.delete1;
                    break;
                default:
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(25556));
            }
            // The icon is drawn at its own size and at scale 1; the bitmap and graphics are
            // disposed on return, after CreateImageShape has been called with them.
            using (var bitmap = new Bitmap((int)icon.Width, (int)icon.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                SvgBitmap.Create(icon).RenderToGraphics(graphics, null, 1d, DefaultBoolean.Default);
                var position = new Point2(84.65599, 527.361999);
                // Without the extended layout the stamp sits 10 units lower; it always spans a
                // square of 25.65599 units placed from position.
                if (!extendedLayout)
                    position.Y -= 10d;
                var builder = new ShapeImageBuilder();
                var bounds = new Rectangle2(position, 25.65599, 25.65599);
                return builder.CreateImageShape(host, bitmap, bounds.GetBottomLeft(), bounds.GetBottomRight(), bounds.GetTopLeft());
            }
        }

        private string GetCheckStatusText(CheckSeverity severity)
        {
            switch (severity)
            {
                case CheckSeverity.Passed:
                    return PAC.Properties.Resources.ExecutionContext_CheckCompleted_Passed;
                case CheckSeverity.Warned:
                    return PAC.Properties.Resources.ExecutionContext_CheckCompleted_Warned;
                case CheckSeverity.Failed:
                    return PAC.Properties.Resources.ExecutionContext_CheckCompleted_Failed;
                default:
                    // Other severities give an empty string, and AddAnnotationToNode still sets
                    // that as the title, since only null skips that step.
                    return "";
            }
        }

        private void AddAnnotationToNode(string name, IPdfFile file, ConstraintHost host, ShapeBase shape, string title)
        {
            TaggedElement element = FindTreeNodeByName(file.GetCatalog().GetStructureTree(), name);
            if (element == null)
            {
                return;
            }
            // A null title keeps the element's existing Title.
            if (title != null)
                element.Title = title;
            // The element's first kid must be a marked-content reference. The shape is added to
            // the host's marked content with that ID, and nothing is added when that content is
            // not a MarkedContentElement.
            MarkedContentRef contentRef = (MarkedContentRef)(object)element.Kids[0];
            if (contentRef == null)
                return;
            (host.FindMarkedContentById(contentRef.ID) as MarkedContentElements.MarkedContentElement)?.Add(shape);
        }

        private ShapeBase RenderPageSnapshot(ConstraintHost host, bool extendedLayout)
        {
            Page page = document.GetPage(0);
            int bitmapWidth, bitmapHeight;
            double displayWidth, displayHeight;
            double left = 96.938;
            double top = 710.677;
            if (extendedLayout)
            {
                top += 10d;
            }
            // The crop box is used when the page has one, otherwise the media box.
            TallComponents.PDF.Rasterizer.Rectangle box = page.CropBox ?? page.MediaBox;
            // The longer side of the box gets 461 pixels and 90.032 units in the report, and the
            // shorter side is scaled by the same ratio and centered in a 90.032 square. For a 595
            // x 842 portrait page the bitmap is 325 x 461, the display is 63.621 x 90.032, and
            // left moves right by 13.206 to 110.144.
            if (box.Height > box.Width)
            {
                bitmapHeight = 461;
                bitmapWidth = (int)(box.Width * (bitmapHeight / box.Height));
                displayHeight = 90.032;
                displayWidth = box.Width * (displayHeight / box.Height);
                left += (displayHeight - displayWidth) / 2d;
            }
            else
            {
                // A square box lands here: both sides become 461 pixels and 90.032 units, and top
                // is not shifted.
                bitmapWidth = 461;
                bitmapHeight = (int)(box.Height * (bitmapWidth / box.Width));
                displayWidth = 90.032;
                displayHeight = box.Height * (displayWidth / box.Width);
                top -= (displayWidth - displayHeight) / 2d;
            }
            SKBitmap bitmap = new SKBitmap(bitmapWidth, bitmapHeight, false);
            // The vertical scale is negative to turn the page's upward y axis into bitmap rows
            // that run downward, and -box.Left is passed as the horizontal offset of the box's
            // left edge.
            SKMatrix transform = page.GetTransform(bitmap.Width / (float)page.Width, -(bitmap.Height / (float)page.Height), (float)(-box.Left), PageBoundary.Default);
            page.Draw(bitmap, transform, null, null);

            var builder = new ShapeImageBuilder();
            // top is the upper edge, so the image spans from top - displayHeight up to top.
            var bounds = new Rectangle2(left, top - displayHeight, left + displayWidth, top);
            return builder.CreateImageShape(host, bitmap.ToBitmap(), bounds.GetBottomLeft(), bounds.GetBottomRight(), bounds.GetTopLeft());
        }

        private void CollectCharacters(SortedSet<GlyphSubsetting.GlyphSubsetter.GlyphMapping> mappings, OpenTypeFont font, string[] texts)
        {
            CharMapContainer.CharMapCollection charMaps = font.CharacterMap;
            var os2 = font.Os2;
            // In platform 3 cmaps, encoding 0 is Symbol, 1 is Unicode BMP and 10 is full Unicode.
            // Fonts whose panose family type is 4 or 5 try the symbol table first, and all others
            // try full Unicode first; both fall back to 3/1. If none exists, subtable is null and
            // the first lookup fails.
            var subtable = charMaps.GetSubtable(3, (ushort)(os2.panose[0] == 4 || os2.panose[0] == 5 ? 0 : 10)) ??
                    charMaps.GetSubtable(3, (ushort)(os2.panose[0] == 4 || os2.panose[0] == 5 ? 0 : 1)) ??
                    charMaps.GetSubtable(3, 1);

            foreach (var text in texts)
            {
                for (var index = 0; index < text.Length; index++)
                {
                    // Each UTF-16 char is looked up on its own and added with its glyph index.
                    var character = text[index];
                    var glyphId = subtable.GetGlyphIndex(character);
                    mappings.Add(new GlyphSubsetting.GlyphSubsetter.GlyphMapping(glyphId, character));
                }
            }
        }

        private TaggedElement FindTreeNodeByName(DocumentInfo info, string name)
        {
            // The name's UTF-8 bytes are the key into the structure tree's ID tree; an unknown ID
            // gives null, which AddAnnotationToNode treats as nothing to annotate.
            byte[] key = Encoding.UTF8.GetBytes(name);
            Tree.Core.TreeNode node = info.IDTree.Find(key);
            if (node == null) return null;
            return TaggedElement.GetOrCreate(StructureElement.CreateFromPOS((ObjectTree.TreeNode)(object)node), info.Document);
        }

        private void ShowAboutDialog(object sender, EventArgs e)
        {
            using (var aboutForm = new AboutForm())
                aboutForm.ShowDialog(this);
        }

        private void OnGetStateImageCheck(object sender, GetStateImageEventArgs e)
        {
            // This is the same lookup as OnGetStateImage, for another tree.
            e.StateImageIndex = (int)e.Node.GetValue(ResourceKeyProvider.StringLookup.GetMessage(25530));
        }
    }
}
