/*
 * Draws a preview of the PDF page that holds the object behind the selected tree node, with that
 * object's area highlighted, and loads tree children on demand. RenderPage runs as a background
 * DoWork handler. Under syncRoot it turns the node's tag into a page index and a highlight colour,
 * then builds highlight regions. It then draws the scaled page image, the regions and a page label
 * into a bitmap the size of pagePanel. OnRenderCompleted keeps that bitmap or starts another
 * render, and OnPanelResize resets pageBitmap and renders again. Ctrl-clicking an expand button
 * loads a node's children and expands or collapses the subtree, taking the same syncRoot lock when
 * reading the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Errors;
using Constraints;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Elements2;
using MarkedContentRefs;
using AnnotationHolders;
using MarkedContentElements;
using PAC.Properties;
using PdfTextLayout;
using ParentTrees;
using Tagging;
using TagTreeLayout;
using App.Pages;
using StructureKids;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Region = System.Drawing.Region;
using SolidBrush = System.Drawing.SolidBrush;

namespace App.DocumentStructure
{
	using Keys = System.Windows.Forms.Keys;

	internal partial class StructuralViewForm : XtraForm
	{
		/// <summary>
		/// Collapses and descends only into children whose Tag is a TaggedElement; other children
		/// keep their expanded state and their subtrees are not visited.
		/// </summary>
		private void CollapseNodesRecursive(TreeListNode a)
		{
			foreach (TreeListNode item in a.Nodes)
			{
				if (item.Tag is TaggedElement)
				{
					item.Expanded = false;
					CollapseNodesRecursive(item);
				}
			}
		}

		private void RenderPage(object a, DoWorkEventArgs b)
		{
			TreeListNode treeListNode = (TreeListNode)b.Argument;
			object tag = treeListNode.Tag;
			Bitmap bitmap = new Bitmap(pagePanel.Width, pagePanel.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(Color.White);
			// Page index of the tag; it stays -1 when no page can be found, and then only the
			// plain white bitmap is returned.
			int num = -1;
			try
			{
				if (tag != null)
				{
					System.Drawing.Color color;
					lock (syncRoot)
					{
						ShapeBase shape;
						if ((shape = tag as ShapeBase) != null)
						{
							color = Color.FromArgb(128, 240, 126, 27);
							ContentContainer container = shape.GetParent();
							// Walks up to the nearest marked-content container that has an MCID
							// and belongs to the document's structure tree. That MCID is then
							// looked up among its structure element's kids, and a page is known
							// only when the matching kid is non-structural.
							while (container != null && !(container.IsMarkedContent && container.AsReferenceable().GetMarkedInfo().MCID.HasValue && container.AsReferenceable().IsOwnedBy(document.GetCatalog().GetStructureTree())))
							{
								container = container.GetParent();
							}
							if (container != null)
							{
								var kids = container.AsReferenceable().FindElement(document.GetCatalog().GetStructureTree()).Kids;
								StructureKid kid = kids.GetKidByMCID(container.AsReferenceable().GetMarkedInfo().MCID.Value);
								if (kid.IsNonStructural())
								{
									num = ((MarkedContentRef)(object)kid).Page.Index;
								}
							}
						}
						else if (tag is NamedConstraint)
						{
							// Requires the parent node's Tag to be a PageWrapper; the cast throws
							// otherwise.
							num = ((PageWrapper)treeListNode.ParentNode.Tag).Index;
							color = Color.FromArgb(128, 240, 126, 27);
						}
						else
						{
							MarkedContentElement markedElement;
							if ((markedElement = tag as MarkedContentElement) != null)
							{
								color = Color.FromArgb(128, 240, 126, 27);
								ContentContainer container2 = markedElement;
								while (container2 != null && !(container2.IsMarkedContent && container2.AsReferenceable().GetMarkedInfo().MCID.HasValue && container2.AsReferenceable().IsOwnedBy(document.GetCatalog().GetStructureTree())))
								{
									container2 = container2.GetParent();
								}
								if (container2 != null)
								{
									var kids2 = container2.AsReferenceable().FindElement(document.GetCatalog().GetStructureTree()).Kids;
									StructureKid kid2 = kids2.GetKidByMCID(container2.AsReferenceable().GetMarkedInfo().MCID.Value);
									if (kid2.IsNonStructural())
									{
										num = ((MarkedContentRef)(object)kid2).Page.Index;
									}
								}
							}
							else
							{
								AnnotationHolder annotation;
								if ((annotation = tag as AnnotationHolder) != null)
								{
									if (annotation.Page != null)
									{
										num = annotation.Page.Index;
									}
									else
									{
										// An annotation without its own page falls back to the
										// page of its parent structure element.
										num = ((TaggedElement)(object)annotation.Parent).Page.Index;
									}
									color = Color.FromArgb(128, 0, 141, 255);
								}
								else
								{
									PageWrapper page;
									if ((page = tag as PageWrapper) != null)
									{
										num = page.Index;
										color = Color.FromArgb(128, 240, 126, 27);
									}
									else
									{
										// Any other tag is cast to TaggedElement, which throws for
										// an unexpected type.
										TaggedElement taggedElement = (TaggedElement)tag;
										color = Color.FromArgb(128, 112, 160, 46);
										num = FindFirstPageIndex(taggedElement);
									}
								}
							}
						}
					}
					if (num != -1)
					{
						// Reserves 24 pixels under the page for the page-number label.
						int num2 = pagePanel.Height - 24;
						int width = pagePanel.Width;
						Image image = context.GetBitmap(num);
						if (image != null)
						{
							// Fits the page into the panel while keeping its aspect ratio. With a
							// 600x800 image, a 400-pixel width and num2 = 500, the ratio is 0.75
							// and 0.75 * 500 = 375 ≤ 400, so the height is 490 and the width
							// 367.5. The offsets are then (400 - 367.5) / 2 truncated to 16, and
							// (500 - 490) / 2 = 5.
							float num3 = (float)image.Width / (float)image.Height;
							float num4;
							float num5;
							if (num3 * (float)num2 > (float)width)
							{
								num4 = width - 10;
								num5 = num4 / num3;
							}
							else
							{
								num5 = num2 - 10;
								num4 = num5 * num3;
							}
							float num6 = (float)context.GetPageHeight(num);
							int num7 = (int)(((float)width - num4) / 2f);
							int num8 = (int)(((float)num2 - num5) / 2f);
							// Scale from page units to screen pixels, computed as the drawn height
							// over the page height that context reports.
							float num9 = num5 / num6;
							Region region;
							Region region2 = null;
							lock (syncRoot)
							{
								try
								{
									if (tag is TaggedElement element)
									{
										region = BuildElementRegion(element, num, num9, num5);
										string type = TagTreeHelper.ResolveRoleOrNull(element, document.GetCatalog().GetStructureTree()?.RoleMap);
										// For Form and Figure roles, each header ID is resolved
										// under the nearest Form ancestor and added to region2,
										// which is drawn in a separate red tint.
										if ("Form".Equals(type) || "Figure".Equals(type))
										{
											List<byte[]> list = TagTreeHelper.GetTableHeaders(element);
											if (list.Count > 0)
											{
												TaggedElement formElement = TagTreeHelper.FindAncestorWithLabel(element, "Form", document.GetCatalog().GetStructureTree()?.RoleMap);
												foreach (byte[] obj2 in list)
												{
													TaggedElement target = TagTreeHelper.FindElementById(formElement, obj2);
													int num10 = FindFirstPageIndex(target);
													if (target != null && num10 != -1)
													{
														// The first region found starts region2, and each
														// later one is unioned into it.
														if (region2 == null)
														{
															region2 = BuildElementRegion(target, num10, num9, num5);
															continue;
														}
														Region region3 = region2;
														Region reg = BuildElementRegion(target, num10, num9, num5);
														region3.Union(reg);
													}
												}
											}
										}
										if ("Figure".Equals(type))
										{
											try
											{
												// Errors while looking up related cells are
												// swallowed, so the element's own highlight is still
												// drawn.
												TaggedElement[] array = TagTreeHelper.GetRelatedCells(element, document.GetCatalog().GetStructureTree()?.RoleMap);
												if (array != null)
												{
													TaggedElement[] array2 = array;
													foreach (TaggedElement related in array2)
													{
														int num11 = FindFirstPageIndex(related);
														if (num11 != -1)
														{
															if (region2 == null)
															{
																region2 = BuildElementRegion(related, num11, num9, num5);
																continue;
															}
															Region region4 = region2;
															Region reg2 = BuildElementRegion(related, num11, num9, num5);
															region4.Union(reg2);
														}
													}
												}
											}
											catch (Exception)
											{
											}
										}
									}
									else
									{
										region = GetHighlightRegion(tag, num, num9, num5);
									}
								}
								catch (PageException)
								{
									// A PageException while building regions gives an empty
									// highlight; the page itself is still drawn.
									region = new Region();
									region.MakeEmpty();
								}
							}
							// Regions are built relative to the page image, so they are moved by
							// the same centring offsets used for the image.
							region.Translate(num7, num8);
							graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
							graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
							graphics.DrawImage(image, num7, num8, num4, num5);
							graphics.DrawRectangle(new Pen(Color.Black), num7, num8, num4, num5);
							// Filled after the image so the alpha-128 colour overlays the page
							// rather than being painted over.
							graphics.FillRegion(new SolidBrush(color), region);
							if (region2 != null)
							{
								region2.Translate(num7, num8);
								SolidBrush brush = new SolidBrush(Color.FromArgb(63, 255, 0, 0));
								graphics.FillRegion(brush, region2);
								brush.Dispose();
							}
							using (Font font = new Font("Arial", 8f))
							{
								SolidBrush brush2 = new SolidBrush(Color.Black);
								// Shows the 1-based page number, centred under the page and 7
								// pixels below it.
								string s = string.Format(Resources.StructuralView_backgroundWorker1_DoWork_Page_, num + 1);
								SizeF sizeF = graphics.MeasureString(s, font);
								float x = (float)num7 + (num4 - sizeF.Width) / 2f;
								float y = (float)num8 + num5 + 7f;
								graphics.DrawString(s, font, brush2, x, y);
							}
						}
					}
				}
			}
			catch (PageException)
			{
			}
			// A result is always returned, even when no page or a PageException occurred, and it
			// carries the tag so the completion handler can tell which selection it was drawn for.
			b.Result = new RenderResult
			{
				Image2 = bitmap,
				Source = tag
			};
		}

		private void OnPanelResize(object a, EventArgs b)
		{
			// A zero-size panel is skipped, because Bitmap rejects a zero width or height.
			if (pagePanel.Width == 0 || pagePanel.Height == 0)
			{
				return;
			}
			Graphics graphics = pagePanel.CreateGraphics();
			try
			{
				// A blank bitmap sized to the panel is shown until the render started below
				// replaces it.
				pageBitmap = new Bitmap(pagePanel.Width, pagePanel.Height, graphics);
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			CenterProgressPanel();
			StartBackgroundLoad();
		}

		private void OnRenderCompleted(object a, RunWorkerCompletedEventArgs b)
		{
			RenderResult renderResult = (RenderResult)b.Result;
			// The result is shown if it was drawn for the selected node, or if its size differs
			// from pageBitmap. Otherwise the selection changed during the render, and a new render
			// starts for the current node.
			if (selectedNode.Tag == renderResult.Source || renderResult.Image2.Width != pageBitmap.Width || renderResult.Image2.Height != pageBitmap.Height)
			{
				progressPanel.Hide();
				pageBitmap = renderResult.Image2;
				pagePanel.Invalidate();
			}
			else
			{
				StartBackgroundLoad();
			}
		}

		private void OnTreeMouseDown(object a, MouseEventArgs b)
		{
			TreeListHitInfo treeListHitInfo = pageTree.CalcHitInfo(b.Location);
			// Acts only on a left click on a node's expand button. ModifierKeys must equal
			// Keys.Control exactly, so Ctrl combined with other modifiers is ignored.
			if (b.Button == MouseButtons.Left && treeListHitInfo.HitInfoType == HitInfoType.Button)
			{
				if (!treeListHitInfo.Node.Expanded)
				{
					if (Control.ModifierKeys == Keys.Control)
					{
						Cursor = Cursors.WaitCursor;
						// Children are loaded before ExpandTaggedNodes runs, so the expansion has
						// nodes to walk.
						ProcessNodeContent(treeListHitInfo.Node);
						pageTree.Update();
						ExpandTaggedNodes(treeListHitInfo.Node);
						pageTree.Invalidate();
						Cursor = Cursors.Default;
					}
				}
				else if (Control.ModifierKeys == Keys.Control)
				{
					Cursor = Cursors.WaitCursor;
					pageTree.Update();
					CollapseNodesRecursive(treeListHitInfo.Node);
					pageTree.Invalidate();
					Cursor = Cursors.Default;
				}
			}
		}

		private void ProcessNodeContent(TreeListNode a)
		{
			// Children are added only to a node that has none yet, so repeated clicks don't
			// duplicate them.
			if (a.Nodes.Count == 0)
			{
				object obj = syncRoot;
				lock (obj)
				{
					if (a.Tag is TaggedElement)
					{
						TaggedElement taggedElement = a.Tag as TaggedElement;
						AddStructureNodes(taggedElement.Kids, a);
					}
					else if (a.Tag is MarkedContentElement)
					{
						MarkedContentElement markedElement = a.Tag as MarkedContentElement;
						PopulateNodes(markedElement, a);
					}
				}
			}
		}

		private void OnBeforeExpand(object a, BeforeExpandEventArgs b)
		{
			// Requires the expanding node's Tag to be a PageWrapper; the marked-content nodes come
			// from the content tree of the page's owner.
			ConstraintHost host = ((PageWrapper)b.Node.Tag).GetOwner();
			AddMarkedNodes(b.Node, host.GetContentTree());
		}
	}
}
