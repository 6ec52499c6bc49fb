/*
 * Renders every page of the document in background tasks, then checks each visible text run
 * against the rendered page by sampling pixels under each glyph. Initialize must run before any
 * page is visited; it starts one render task per page. OnPageStart blocks on the task for the
 * current page and keeps its bitmap in a shared field, which OnText reads through
 * ValidateUsingCurrentColor and the sampling helpers. OnPageEnd disposes that bitmap. For each
 * glyph, nine weighted sample points are compared with the text's fill or stroke color, and the
 * whole text object fails as soon as one glyph scores too low.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TallComponents.PDF.Rasterizer;
using TallComponents.PDF.Rasterizer.Configuration;
using SkiaSharp;
using FENREZA.Matterhorn.Properties;
using CheckVisitors;
using ContentVisiting;
using Geometry6;
using Primitives;
using System.Threading.Tasks;

namespace ContrastRules
{
    class TextContrastCheck : PdfCheckBase
    {
        /// <summary>The PDF document to check.</summary>
        private TallComponents.PDF.Rasterizer.Document document;

        /// <summary>The rendered background of the current page.</summary>
        private SKBitmap pageBitmap;

        /// <summary>The background pages rendered in background tasks.</summary>
        private Task<SKBitmap>[] pageBitmapTasks;
        

        public TextContrastCheck()
        {
            InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.RenderDocument);
        }

        internal void Initialize(TallComponents.PDF.Rasterizer.Document document)
        {
            this.document = document;
            // One task per page, indexed like document.Pages, so OnPageStart can find the bitmap
            // by CurrentPage.Index.
            this.pageBitmapTasks = new Task<SKBitmap>[document.Pages.Count()];
            for (int i = 0; i < document.Pages.Count(); i++)
            {
				// The page is copied into a loop-local so each closure captures its own page; a
				// closure over i would share the single for-loop variable and could read the wrong
				// index.
				var current_page = document.Pages[i];
                this.pageBitmapTasks[i] = Task.Run(() =>
				{
                    SKBitmap bitmap;

					// For 90 and 270 degree rotations, width and height are swapped, so a 612x792
					// page rotated 90 gives a 792x612 bitmap; the sizes are truncated to int.
					switch (current_page.Orientation)
					{
						case Orientation.Default:
						case Orientation.Rotate180:
							bitmap = new SKBitmap((int)current_page.Width, (int)current_page.Height, false);
							break;
						case Orientation.Rotate90:
						case Orientation.Rotate270:
							bitmap = new SKBitmap((int)current_page.Height, (int)current_page.Width, false);
							break;
						default:
							// Thrown inside the task, so it surfaces only when Result is read,
							// wrapped in an AggregateException.
							throw new InvalidOperationException($"PageIndex {current_page.Orientation}");
					}

					var renderArea = bitmap;

                    var wrap_arguments = new TallComponents.PDF.Rasterizer.
                        Configuration.RenderSettings { DrawAnnotations = false };
                    // Drawn with the identity matrix and annotations off, so the bitmap holds only
                    // page content at one pixel per unit.
                    current_page.Draw(renderArea, SKMatrix.Identity, wrap_arguments);
					return bitmap;
				});
            }
        }

        public override void OnPageStart()
        {
            // Result blocks until this page's render finishes, and it rethrows any render failure.
            this.pageBitmap = this.pageBitmapTasks[base.CurrentPage.Index].Result;
        }

        public override void OnText(FormattedTexts.FormattedText text)
        {
            Page page;
            Rectangle rect;
            Rectangle2 drawRect;

            // Whitespace-only text, artifacts and text drawn with no rendering produce neither a
            // pass nor a fail.
            if (String.IsNullOrWhiteSpace(text.UnicodeText) || InsideManager.MarkedContent.IsArtifact() || text.GetHost().GetRenderMode() == TextRendering.Alignment.NoTextRendering)
            {
                // invisible
                return;
            }
            page = this.document.Pages[base.CurrentPage.Index];
            // The crop box is used when present, otherwise the media box; text whose rectangle is
            // missing or not inside that box is skipped without a result.
            rect = page.CropBox ?? page.MediaBox;
            drawRect = text.GetRootInfo();
            if (rect == null || drawRect == null || UtilFunctions.Contains(rect, drawRect) == false)
            {
                return;
            }
            // Fill mode checks against the fill color; stroke and fill-then-stroke check against
            // the stroke color; any other mode returns without a result.
            switch (text.GetHost().GetRenderMode())
            {
                case TextRendering.Alignment.Fill:
                    ValidateUsingCurrentColor(text, text.GetHost().GetFillColor());
                    return;
                case TextRendering.Alignment.StrokeText:
                case TextRendering.Alignment.FillThenStrokeText:
                    break;
                default:
                    return;
            }
            ValidateUsingCurrentColor(text, text.GetHost().GetStrokeColor());
        }

        public override void OnPageEnd()
        {
            // On dispose le bitmap de la page.
            SKBitmap bitmap = this.pageBitmap;
            if (bitmap != null)
            {
                bitmap.Dispose();
            }
        }

        private void ValidateUsingCurrentColor(FormattedTexts.FormattedText text, Geometry3.Coordinate color)
        {
            double num = 14;
            // The cutoff is 14 for bold fonts and 18 otherwise.
            double attribute = FontUtilsWrapper.IsBold(text.GetHost().Font) ? num : 18;
            // Required contrast is 4.5 when the advance width is below the cutoff, else 3; for
            // example, non-bold text with width 12 needs 4.5, while bold text with width 16 needs
            // 3.
            double attribute1 = (text.GetAdvanceWidth() < attribute ? 4.5 : 3);
            try
            {
                // Each character code is checked on its own, with glyph index i matching code
                // index i.
                for (int i = 0; i < text.Text.GetCodes().Length; i++)
                {
                    ByteNumber[] codes = new ByteNumber[] { text.Text.GetCodes()[i] };
                    // Only the out value is used; a null or whitespace mapping skips the glyph.
                    text.GetHost().Font.TryGlyphsToString(codes, out var unicode);
                    if (!String.IsNullOrWhiteSpace(unicode))
                    {
                        ConvexGeometry.ConvexPolygon glyph = text.GetGlyphGeometry(i);
                        List<(double contrast, int weight)> pixelContrasts =
                            GetPositionContrastList(glyph, color);
                        double ratio = 0.0;
                        for (int j = 0; j < pixelContrasts.Count; j++)
                        {
                            if (pixelContrasts[j].contrast >= attribute1)
                            {
                                // Passing samples add their weight, not 1, so ratio can reach 15
                                // when all nine points pass.
                                ratio += pixelContrasts[j].weight;
                            }
                        }
                        // The weight sum is divided by the number of in-bounds samples. If only
                        // one corner passes, 1/9 is about 0.11 and fails; if the center and the
                        // four edge midpoints pass, 11/9 is about 1.22 and passes. A glyph with no
                        // in-bounds samples never fails.
                        if (pixelContrasts.Count != 0 && ratio / pixelContrasts.Count < 0.45)
                        {
                            base.FailOnContentObject(text, Resources.CheckFailNotEnoughContrastForText);
                            return;
                        }
                    }
                }
            }
            catch (NotImplementedException)
            {
                // A NotImplementedException from glyph or font handling ends the check for this
                // text with neither pass nor fail.
                return;
            }
            // Reached only when no glyph failed.
            base.IncrementPassed();
        }

        private List<(double contrast, int weight)>
            GetPositionContrastList(ConvexGeometry.ConvexPolygon glyph, Geometry3.Coordinate c)
        {
            // The given color is converted to RGB, and components 0 to 2 are compared with every
            // sampled pixel.
            double[] backgroundColor = c.PDF.ToRgb();
            double rb = backgroundColor[0];
            double gb = backgroundColor[1];
            double bb = backgroundColor[2];
            List<(Geometry4.Point2 pos, int weight)> pixelPosList =
                GetPixelPositionsList(glyph);
            List<(double contrast, int weight)> pixelContrast = new List<(double, int)>();
            foreach ((Geometry4.Point2 pos, int weight) pair in pixelPosList)
            {
                Geometry4.Point2 pos = pair.pos;
                int weight = pair.weight;
                // Samples outside the bitmap are dropped, so the list can hold fewer than nine
                // entries.
                if (pos.X < 0 || pos.X >= this.pageBitmap.Width || pos.Y < 0 ||
                    pos.Y >= this.pageBitmap.Height)
                {
                    // La position n'est pas dans le cadre visible de la page
                    continue;
                }
                // The coordinates are truncated to whole pixels.
                var color =
                    this.pageBitmap.GetPixel(
                        (int)pos.X, (int)pos.Y);
                pixelContrast.Add((Wcag.ContrastMath.ContrastCalculator.
                    CalculateContrast(color, rb, gb, bb), weight));
            }

            return pixelContrast;
        }

        private List<(Geometry4.Point2, int)> GetPixelPositionsList(ConvexGeometry.ConvexPolygon glyph)
        {
            // A 3x3 grid is taken at the center of the transformed glyph bounds, offset by a
            // quarter of the width and height, with weights 3 at the center, 2 at edge midpoints
            // and 1 at corners. Y is subtracted from the bitmap height to turn a bottom-up
            // coordinate into a top-down row. For example, a center of (100, 700), width 8 and
            // height 12 on a 792-high bitmap gives a center sample of (100, 92) and offsets of ±2
            // and ±3.
            Rectangle2 b = TransformRect(glyph.Bounds());
            double num = b.Center.X;
            double num2 = b.Center.Y;
            double num3 = b.Width / 4;
            double num4 = b.Height / 4;
            return new List<(Geometry4.Point2, int)>
            {
                (new Geometry4.Point2(num - num3, (double)this.pageBitmap.Height - num2 + num4), 1),
                (new Geometry4.Point2(num, (double)this.pageBitmap.Height - num2 + num4), 2),
                (new Geometry4.Point2(num + num3, (double)this.pageBitmap.Height - num2 + num4), 1),
                (new Geometry4.Point2(num - num3, (double)this.pageBitmap.Height - num2), 2),
                (new Geometry4.Point2(num, (double)this.pageBitmap.Height - num2), 3),
                (new Geometry4.Point2(num + num3, (double)this.pageBitmap.Height - num2), 2),
                (new Geometry4.Point2(num - num3, (double)this.pageBitmap.Height - num2 - num4), 1),
                (new Geometry4.Point2(num, (double)this.pageBitmap.Height - num2 - num4), 2),
                (new Geometry4.Point2(num + num3, (double)this.pageBitmap.Height - num2 - num4), 1)
            };
        }

 		// Accessibilité et ergonomie pour l'e-administration-V3.2 pp.43
		// WCAG 2.0 from the W3C guidelines
		// https://www.w3.org/TR/WCAG20/#visual-audio-contrast-contrast if large text 3:1 else 4.5:1

        public override string Id
        {
            get
            {
                return Resources.CheckcontrastOfTextText;
            }
        }

        public override string Caption
        {
            get
            {
                return Resources.CheckCaptionContrastOfText;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 1U;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The current bitmap is disposed, then every task is waited on and its bitmap
            // disposed.
            if (disposing)
            {
                // On dispose le bitmap de la page.
                SKBitmap pageBitmap = this.pageBitmap;
                pageBitmap?.Dispose();
                
                // On dispose les bitmap du document.
                if (this.pageBitmapTasks != null)
                {
                    foreach (var pageBitmapFuture in this.pageBitmapTasks)
                    {
                        try
                        {
                            // Reading Result blocks until unfinished renders complete; failures
                            // are swallowed so the remaining bitmaps are still disposed.
                            if (pageBitmapFuture != null)
                            {
                                pageBitmap = pageBitmapFuture.Result;
                                pageBitmap?.Dispose();
                            }
                        } catch
                        {
                        }                        
                    }
                }
            }
        }

    }
}
