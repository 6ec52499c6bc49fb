/*
 * Keeps a group's pass, warning and failure totals and its exceptions in sync with the child
 * CheckResult nodes that the group enumerates as itself. The totals live in fields that change
 * only when OnUpdated runs. OnUpdated sums the children's counts, chains their Terminations
 * sequences and then hands off to the base class. The score is not stored and is computed again on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IndexedSequences;
using CheckGroups;
using Scoring;
using ValidationReport;

namespace AggregateChecks
{
    /// <summary>
    /// Check group that sums up the results of its nodes.
    /// </summary>
    internal abstract class AggregateCheck:
        CheckGroup,
        IIndexedSequence
    {
        protected AggregateCheck()
        {
            // Starts empty so that Terminations is never null before the first update.
            terminations = Enumerable.Empty<Exception>();
        }

        /// <summary>
        /// The names the sets use to add a child; both add it as Add2 does.
        /// </summary>
        internal void Add(CheckResult check) => Add2(check);

        internal void AddCheck(CheckResult check) => Add2(check);

        /// <summary>
        /// Returns the total cached by the last OnUpdated call, or zero if none has run; the same
        /// holds for the warned and failed counts.
        /// </summary>
        public override int PassedCount
        {
            get { return passedCount; }
        }

        public override int WarnedCount
        {
            get { return warnedCount; }
        }

        public override int FailedCount
        {
            get { return failedCount; }
        }

        public override IEnumerable<Exception> Terminations
        {
            get { return terminations; }
        }

        /// <summary>
        /// Gets the score computed for this check.
        /// </summary>
        public double UAIndex
        {
            // Computed on every read from the group's current state, not cached.
            get { return ScoreCalculator.ComputeScore(this); }
        }

        protected override void OnUpdated(object sender = null, EventArgs e = null)
        {
            var counts = CountResults();
            passedCount = counts.Item1;
            warnedCount = counts.Item2;
            failedCount = counts.Item3;

            IEnumerable<CheckResult> nodes = this;
            terminations = nodes
                .Select(node => node.Terminations)
                .Aggregate(Enumerable.Empty<Exception>(), (all, next) => all.Concat(next));

            // Runs after the fields are refreshed, so anything the base update reaches already
            // sees the new totals.
            base.OnUpdated(sender, e);
        }

        /// <summary>
        /// Sums each child's own totals; for example, children with (2,1,0) and (3,0,1) give
        /// (5,1,1).
        /// </summary>
        private (int, int, int) CountResults()
        {
            int passed = 0;
            int warned = 0;
            int failed = 0;

            IEnumerable<CheckResult> nodes = this;
            // Takes a snapshot of the children before summing them.
            foreach (var node in nodes.ToArray())
            {
                passed += node.PassedCount;
                warned += node.WarnedCount;
                failed += node.FailedCount;
            }

            return (passed, warned, failed);
        }

        int passedCount;
        int warnedCount;
        int failedCount;
        IEnumerable<Exception> terminations;
    }
}
