/*
 * Loads a PDF that is dropped on the form or reloaded from the current path, fills the summary
 * fields, runs the check suites and then builds an HTML preview in the background. A
 * syncLock-guarded isBusy flag turns away overlapping loads, and a per-load session Guid decides
 * which load may clear that flag in its finally block. document2 holds the open file: a load swaps
 * it under its own lock, and LoadFileInBackground compares against it to drop a preview built for
 * a file that has since been replaced. RunChecksAsync rebuilds the three issue sequences and their
 * tree bindings on every run.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PdfReport;
using App.Errors;
using DevExpress.XtraEditors;
using Summaries;
using IndexedSequences;
using PAC.Properties;
using PdfPageCache;
using PdfToHtml;
using SkiaSharp;
using SkiaSharp.Views.Desktop;
using IssueFactoryNs;
using TallComponents.PDF.Rasterizer;
using UrlValidation;
using ValidationReport;
using VersionNumbers;
using WaitForms;
using WebViewHost;
using PdfFiles;

namespace App.PdfUaValidation
{
	internal partial class MainForm : XtraForm
	{
		private async void OnFileDragDrop(object sender, DragEventArgs e)
		{
			if (!Enabled)
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			// The drop data is an array of paths, and only the first one is loaded.
			Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
			if (files != null)
			{
				await LoadDocumentAsync(files.GetValue(0).ToString(), false);
			}
			Cursor = Cursors.Default;
		}

		private async Task LoadDocumentAsync(string path, bool isRefreshing)
		{
			// The check and the set happen together under syncLock, so a second call made during a
			// load returns at once instead of loading twice.
			lock (syncLock)
			{
				if (isBusy)
				{
					return;
				}
				isBusy = true;
				clickEnabled = false;
				// The finally block compares against this id, so an older load that ends later
				// cannot clear the busy flag of a newer load.
				sessionId = Guid.NewGuid();
			}
			Guid lastSessionId = sessionId;
			try
			{
				// A refused or missing path still goes through the outer finally, which clears
				// isBusy for this session.
				if (!UrlValidator.IsSafeUrl(path) || !File.Exists(path))
				{
					XtraMessageBox.Show(this, Resources.FileDoesNotExist, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				exceptions.Clear();
				if (!isRefreshing)
				{
					treeTabs.SelectedTabPageIndex = 0;
				}
				Cursor = Cursors.WaitCursor;
				if (cancellation?.IsCancellationRequested == false)
				{
					cancellation?.Cancel();
				}
				// The large object heap is compacted once and a forced, blocking full collection
				// runs, which frees the previous document's memory before the new one is opened.
				GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
				GC.Collect(2, GCCollectionMode.Forced, true);
				filePath = path;
				// The stream stays open for the whole load because the rasterizer document reads
				// from it, so it is disposed only after the checks and the preview are done.
				using (FileStream documentStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					try
					{
						try
						{
							previewForm?.Close();
							previewForm = null;
							ResetControlStates(true);
							TryDeleteTempFolder(tempDirectory);
							IPdfFile loadedDocument = PageDocument.OpenFile(filePath);
							if (document2 == null)
							{
								document2 = loadedDocument;
							}
							else
							{
								// LoadFileInBackground takes the same lock, and the preview folder
								// and URI of the old file are cleared here so they are never shown
								// for the new one.
								lock (document2)
								{
									document2.Dispose();
									document2 = loadedDocument;
									previewUri = null;
									tempDirectory = null;
								}
							}
							// Versions above 1.7 only raise a warning, and loading continues.
							if (loadedDocument.Version > PdfVersion.Version1_7)
							{
								XtraMessageBox.Show(string.Format(Resources.UnsupportedStandardFormatMessage, loadedDocument.Version.Major(), loadedDocument.Version.Minor()), Resources.UnsupportedStandardCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							rasterDocument = new TallComponents.PDF.Rasterizer.Document(documentStream);
							document = new PageCache(rasterDocument, 10);
							Page page = document.GetPage(0);
							// The first page is rendered at its page size, truncated to int, with
							// no transform and used as the thumbnail.
							SKBitmap bitmap = new SKBitmap((int)page.Width, (int)page.Height, false);
							page.Draw(bitmap, SKMatrix.Identity, null, null);
							pictureLogo.Image = bitmap.ToBitmap();
							string fileName = Path.GetFileName(path);
							// The display text is cut to 50 characters, and the full text stays in
							// the tooltip.
							noteEdit.Text = TruncateText(fileName, 50, true);
							noteEdit.ToolTip = fileName;
							string title = ReadTitle();
							creatorEdit.Text = TruncateText(title, 50, false);
							creatorEdit.ToolTip = title;
							string language = ReadLanguage();
							amountEdit.Text = TruncateText(language, 50, false);
							amountEdit.ToolTip = language;
							countEdit.Text = ReadPageCount();
							nameEdit.Text = ReadFileSize();
							authorEdit.Text = ReadTagsCount();
							// The wait cursor is dropped before the checks run, so the form does
							// not look frozen while results stream in.
							Cursor = Cursors.Default;
							await RunChecksAsync(path);
							UpdateControlStates();
							if (!isRefreshing)
							{
								creatorEdit.Focus();
							}
							if (exceptions.Any())
							{
								ShowLoadErrors(null, null);
							}
							// The busy flag is released before the preview is built, so the user
							// can reload or load another file during the export.
							lock (syncLock)
							{
								isBusy = false;
								clickEnabled = true;
							}
							await LoadFileInBackground(loadedDocument);
							loadedDocument = null;
						}
						catch (Exception ex)
						{
							// A PageException is reported as a corrupted PDF, and every other
							// failure is reported as a check error.
							ResetControlStates(false);
							if (ex is PageException)
							{
								XtraMessageBox.Show(Resources.MainForm_OpenDocument_ + ex.Message, Resources.MainForm_OpenDocument_Corrupted_PDF_document);
							}
							else
							{
								XtraMessageBox.Show(Resources.MainForm_OpenDocument_CheckRunnerException + ex.Message, Resources.MainForm_Error);
							}
						}
					}
					finally
					{
						Cursor = Cursors.Default;
					}
				}
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				// The file could not be opened for reading, e.g. another program holds it locked.
				XtraMessageBox.Show(string.Format(Resources.MainForm_OpenDocument_Unexpected_error___0_, ex.Message), Resources.MainForm_Error);
			}
			finally
			{
				lock (syncLock)
				{
					if (lastSessionId == sessionId)
					{
						isBusy = false;
						clickEnabled = true;
					}
				}
			}
		}

		private async Task RunChecksAsync(string path)
		{
			// Each run cancels and disposes the previous token source and gets its own token.
			cancellation?.Cancel();
			cancellation?.Dispose();
			cancellation = new CancellationTokenSource();
			allIssues?.Dispose();
			exceptions.Clear();
			errorIssues = CheckFactory.CreateDefault();
			detailSummaryItem = CheckFactory.CreateExtended();
			footerSummaryItem = CheckFactory.CreateBasic();
			allIssues = CheckFactory.CreateNamed(string.Empty, new IIndexedSequence[] { errorIssues, detailSummaryItem, footerSummaryItem });
			errorTreeSource = new SummaryRecords(errorIssues, 2);
			errorTree.DataSource = errorTreeSource;
			reportBinding = new SummaryRecords(detailSummaryItem, 2);
			detailTree.DataSource = reportBinding;
			infoTreeSource = new SummaryRecords(footerSummaryItem, 1);
			footerTree.DataSource = infoTreeSource;
			// Handlers are attached to the newly created sequences, not to the ones that were
			// disposed.
			errorIssues.Updated += new EventHandler(OnPdfUaUpdated);
			detailSummaryItem.Updated += new EventHandler(OnWcag2Updated);
			footerSummaryItem.Updated += new EventHandler(OnQualityUpdated);
			await ((CheckResult)allIssues).ExecuteChecksAsync(path, cancellation.Token);
			ShowFinalStatus();
		}

		/// <summary>
		/// Builds the HTML preview of the loaded document off the UI thread, with the preview wait
		/// form shown meanwhile, then records its folder and page for ShowPreviewForm and for the
		/// clean-up, and shows the page in an open preview window. A preview finished after another
		/// document was loaded is deleted instead.
		/// </summary>
		private async Task LoadFileInBackground(IPdfFile pdf)
		{
			// filePath is captured before the await, so a later load does not change which file is
			// exported.
			string path = filePath;
			(string folder, string page) preview;
			using (PreviewWaitForm waitForm = new PreviewWaitForm())
			{
				waitForm.Show(this);
				preview = await Task.Run(() => new PdfHtmlExporter(path, pdf).Export());
			}
			// If another load replaced document2 during the export, the new folder is deleted and
			// nothing is recorded.
			lock (document2)
			{
				if (document2 != pdf)
				{
					TryDeleteTempFolder(preview.folder);
					return;
				}
				tempDirectory = preview.folder;
				previewUri = new Uri(preview.page);
			}
			// This does nothing when no preview window is open.
			previewForm?.NavigateTo(previewUri);
		}

		private async void ReloadDocument()
		{
			// Passing true keeps the selected tab and focus unchanged.
			await LoadDocumentAsync(filePath, true);
		}
	}
}
