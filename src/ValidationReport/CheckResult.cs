/*
 * Tree of check results: each result enumerates its child results and reports a severity and
 * passed, warned, failed and issue counts. It also lists exceptions as Terminations and carries an
 * id and a caption. Checks run asynchronously from a path, a stream or a PDF file, with
 * cancellation, and Updated is raised.
 */
using System;
using PAC.Validation;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using PdfFiles;
using System.Threading.Tasks;

namespace ValidationReport
{
	internal interface CheckResult : IEnumerable<CheckResult>, IEnumerable, IDisposable
	{
		event EventHandler Updated;

		CheckSeverity Severity { get; }

		int PassedCount { get; }

		int WarnedCount { get; }

		int FailedCount { get; }

		IEnumerable<Exception> Terminations { get; }

		int IssueCount { get; }

		string Id { get; }

		string Caption { get; }

		Task ExecuteChecksAsync(string filePath, CancellationToken cancellationToken);

		Task ExecuteChecksAsync(Stream stream, CancellationToken cancellationToken);

		Task ExecuteChecksAsync(IPdfFile inputDocument, CancellationToken cancellationToken);
	}
}
