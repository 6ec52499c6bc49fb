/*
 * Base for a check result that groups other check results. Subclasses supply the counts and
 * terminations, from which the group ranks one severity. Children added through Add2 are
 * enumerated in insertion order and disposed with the group, and each child's updates are raised
 * again as the group's Updated. The ExecuteChecksAsync overloads hand this group to a new
 * CheckRunner as the target.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Accessibility.Checks;
using PAC.Validation;
using ValidationReport;
using PdfFiles;

namespace CheckGroups
{
    internal abstract class CheckGroup:
        CheckResult,
        System.Collections.Generic.IEnumerable<CheckResult>,
        System.IDisposable
    {
        protected CheckGroup()
        {
            nodes = new List<CheckResult>();
        }

        public abstract int PassedCount { get; }
        public abstract int WarnedCount { get; }
        public abstract int FailedCount { get; }
        public abstract IEnumerable<System.Exception> Terminations { get; }
        public abstract string Id { get; }
        public abstract string Caption { get; }

        public event System.EventHandler Updated;

        /// <summary>
        /// Ranked worst first: any termination wins, then failures, warnings and passes. For
        /// example, FailedCount 1 with WarnedCount 3 gives Failed, and all counts zero with no
        /// terminations gives NotApplicable.
        /// </summary>
        public CheckSeverity Severity
        {
            get
            {
                if (Terminations.Count() > 0)
                    return CheckSeverity.Terminated;

                if (FailedCount != 0)
                    return CheckSeverity.Failed;

                if (WarnedCount != 0)
                    return CheckSeverity.Warned;

                if (PassedCount != 0)
                    return CheckSeverity.Passed;
                return CheckSeverity.NotApplicable;
            }
        }

        /// <summary>
        /// Gets total number of warnings, failures and terminations.
        /// </summary>
        public int IssueCount
        {
            get
            {
                // Passed results are left out, so 2 warnings, 1 failure and 1 termination give 4.
                return WarnedCount + FailedCount + Terminations.Count();
            }
        }

        /// <summary>
        /// Each overload awaits with ConfigureAwait(false), so the continuation does not resume on
        /// the caller's synchronization context.
        /// </summary>
        public async Task ExecuteChecksAsync(string path, CancellationToken cancellationToken)
        {
            await new CheckRunner().CheckFileAsync(path, this, cancellationToken).ConfigureAwait(false);
        }

        public async Task ExecuteChecksAsync(Stream stream, CancellationToken cancellationToken)
        {
            await new CheckRunner().CheckStreamAsync(stream, this, cancellationToken).ConfigureAwait(false);
        }

        public async Task ExecuteChecksAsync(IPdfFile document, CancellationToken cancellationToken)
        {
            await new CheckRunner().CheckDocumentAsync(document, this, cancellationToken).ConfigureAwait(false);
        }

        internal void Add2(CheckResult check)
        {
            if (check == null)
                throw new System.ArgumentNullException("FC9ILqrXScixrJnoaZo7o5qSrDkEixk37x1");

            this.nodes.Add(check);
            check.Updated += OnUpdated;
            // Raised once on adding, so listeners learn of the new child at once rather than at
            // its first update.
            OnUpdated();
        }

        private readonly List<CheckResult> nodes;

        protected virtual void OnUpdated(object sender = null, System.EventArgs e = null)
        {
            // Copied to a local so that an unsubscribe between the null test and the call cannot
            // leave a null delegate. The sender and args of a child's event are dropped, and the
            // group reports itself.
            var handler = Updated;
            if (handler != null)
                handler(this, System.EventArgs.Empty);
        }

        public System.Collections.Generic.IEnumerator<CheckResult> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected virtual void Dispose(bool disposing)
        {
            // Children are disposed only through an explicit Dispose; every node added by Add2 is
            // disposed with the group.
            if (disposing)
                foreach (var node in nodes)
                    node.Dispose();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
