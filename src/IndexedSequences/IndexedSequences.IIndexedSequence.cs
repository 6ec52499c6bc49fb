/*
 * Disposable contract that is a CheckResult, enumerates CheckResults, and exposes a double
 * UAIndex.
 */
using ValidationReport;
using System;
using System.Collections.Generic;
namespace IndexedSequences
{
    internal interface IIndexedSequence : CheckResult, IEnumerable<ValidationReport.CheckResult>, IDisposable
    {
        double UAIndex { get; }
    }
}
