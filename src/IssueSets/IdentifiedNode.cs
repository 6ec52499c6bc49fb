/*
 * A check result that enumerates nested results, is disposable, and exposes its diagnostic issues
 * and an unsigned weight.
 */
namespace IssueSets
{
	internal interface IdentifiedNode : ValidationReport.CheckResult, System.Collections.Generic.IEnumerable<ValidationReport.CheckResult>, System.Collections.IEnumerable, System.IDisposable
	{
		System.Collections.Generic.IEnumerable<DiagnosticMessages.IDiagnosticEntry> Issues { get; }

		uint UAWeight { get; }
	}
}
