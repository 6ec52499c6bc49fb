/*
 * Tests of the check framework, built on two probes: ProbeSet, an AggregateCheck filled from its
 * constructor's children, and ProbeCheck, a PdfCheckBase leaf whose Id comes from its constructor.
 * The first test sets outcomes on leaves by hand and reads the set's severity and counts. The
 * second runs a tree of probes over an untagged PDF and reads how often each leaf started.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AggregateChecks;
using CheckVisitors;
using PAC.Validation;
using ValidationReport;
using Xunit;

namespace Tests.Checks;

public class CheckFrameworkTests
{
    // A set reports the worst of its children: a termination over failures over warnings over
    // passes, and an empty set is not applicable.
    [Fact]
    public void SetSeverityIsTheWorstOfItsChildren()
    {
        // With no children yet, the set reports NotApplicable.
        var set = new ProbeSet();
        Assert.Equal(CheckSeverity.NotApplicable, set.Severity);

        var passed = new ProbeCheck("a");
        var warned = new ProbeCheck("b");
        set.Add2(passed);
        set.Add2(warned);
        passed.Pass();
        warned.Warn();
        Assert.Equal(CheckSeverity.Warned, set.Severity);

        var failed = new ProbeCheck("c");
        // The failing leaf sits inside a nested set, yet it still changes the outer set's severity
        // and counts.
        set.Add2(new ProbeSet(failed));
        failed.Fail();
        Assert.Equal(CheckSeverity.Failed, set.Severity);
        Assert.Equal((1, 1, 1), (set.PassedCount, set.WarnedCount, set.FailedCount));

        failed.Terminate(new InvalidOperationException());
        Assert.Equal(CheckSeverity.Terminated, set.Severity);
        Assert.Equal(3, set.IssueCount);
    }

    // Leaves with the same Id run once, the later ones mirror the first; a leaf with another Id
    // runs on its own.
    [Fact]
    public async Task OnlyLeavesWithEqualIdsAreMerged()
    {
        var first = new ProbeCheck("same");
        var clone = new ProbeCheck("same");
        var other = new ProbeCheck("other");
        // first and clone share the Id "same" but sit in different subsets, and other sits beside
        // first.
        using var set = new ProbeSet(new ProbeSet(first, other), new ProbeSet(clone));

        await set.ExecuteChecksAsync(TestPdf.Untagged(), CancellationToken.None);

        // clone never starts, yet its PassedCount of 1 is copied from first.
        Assert.Equal((1, 0, 1), (first.Starts, clone.Starts, other.Starts));
        Assert.Equal(1, clone.PassedCount);
        // The total of 3 is the single pass of each of first, clone and other.
        Assert.Equal(3, set.PassedCount);
    }

    private sealed class ProbeSet : AggregateCheck
    {
        public ProbeSet(params CheckResult[] children)
        {
            foreach (var child in children)
                Add2(child);
        }

        public override string Id => nameof(ProbeSet);

        public override string Caption => nameof(ProbeSet);
    }

    private sealed class ProbeCheck : PdfCheckBase
    {
        private readonly string id;

        public ProbeCheck(string id) => this.id = id;

        public int Starts { get; private set; }

        public override string Id => id;

        public override string Caption => id;

        public override uint UAWeight => 1;

        /// <summary>
        /// Each start adds exactly one pass, so Starts and PassedCount agree for a leaf that runs.
        /// </summary>
        public override void OnStart()
        {
            Starts++;
            IncrementPassed();
        }

        public void Pass() => IncrementPassed();

        public void Warn() => AddWarning(id);

        public void Fail() => AddFailure(id);
    }
}
