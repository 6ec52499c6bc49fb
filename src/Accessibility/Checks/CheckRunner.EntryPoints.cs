/*
 * Turns a file path, a stream or an opened document into one checking run over a tree of check
 * results. The path and stream entries lead into the document overloads. Each route ends in the
 * four-argument CheckDocumentAsync, which gets both the parsed document and an in-memory byte copy
 * for text-contrast checks. That overload runs the whole pass on a thread-pool task: collect the
 * leaf checks, merge duplicates, walk the document, signal completion or cancellation, then clear
 * the leaf list.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ValidationReport;
using PdfFiles;

namespace Accessibility.Checks;

partial class CheckRunner
{
    #region IDocument

    public async Task CheckFileAsync(string path, CheckResult checkTreeNode, CancellationToken cancellationToken)
    {
        using var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, false);
        await CheckStreamAsync(fileStream, checkTreeNode, cancellationToken).ConfigureAwait(false);
    }

    public async Task CheckStreamAsync(Stream stream, CheckResult checkTreeNode, CancellationToken cancellationToken)
    {
        // The caller's position is saved and restored around the full copy from the start, so the
        // stream must be seekable and is left where it was.
        var position = stream.Position;
        stream.Seek(0, SeekOrigin.Begin);
        using var tallComponentsStream = new MemoryStream();
        await stream.CopyToAsync(tallComponentsStream).ConfigureAwait(false);
        stream.Seek(position, SeekOrigin.Begin);
        tallComponentsStream.Seek(0, SeekOrigin.Begin);
        using var fileDocument = PdfReport.PageDocument.OpenStream(stream);

        await CheckDocumentAsync(fileDocument, tallComponentsStream, checkTreeNode, cancellationToken)
            .ConfigureAwait(false);
    }

    public async Task CheckDocumentAsync(IPdfFile document, CheckResult checkTreeNode,
        CancellationToken cancellationToken)
    {
        using var tallComponentsStream = new MemoryStream();
        document.Save(tallComponentsStream);
        tallComponentsStream.Seek(0, SeekOrigin.Begin);
        await CheckDocumentAsync(document, tallComponentsStream, checkTreeNode, cancellationToken)
            .ConfigureAwait(false);
    }

    public async Task CheckDocumentAsync(IPdfFile document, Stream tallComponentsStream,
        CheckResult checkTreeNode, CancellationToken cancellationToken)
    {
        // If the token is already canceled when Task.Run is called, the body never runs, so no
        // check receives OnStart or OnCanceled.
        await Task.Run(() =>
        {
            if (checkTreeNode == null)
            {
                throw new ArgumentNullException(
                    ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1726073717));
            }

            // Leaves must be collected before ConnectClones can merge duplicates among them.
            BuildOrderLists(checkTreeNode, tallComponentsStream);
            ConnectClones();
            ReadCorpus(document, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                ForAllLeavesCatchingCheckExceptions(check => check.OnCanceled());
            }
            else
            {
                ForAllLeavesCatchingCheckExceptions(check => check.OnCompleted());
            }

            _leaves.Clear();
        }, cancellationToken).ConfigureAwait(false);
    }

    #endregion
}
