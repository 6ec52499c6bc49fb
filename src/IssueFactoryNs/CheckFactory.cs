/*
 * Builds the check groups that callers use as IIndexedSequence instances. Each fixed set comes
 * from its own factory method. CreateNamed wraps any number of sets under one caption in a private
 * AggregateCheck subclass, adding the sets in argument order. CreateNamedFromSequence turns a
 * sequence into an array and then follows the same path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using IndexedSequences;
using PdfCheckRegistry;
using PdfUa.Root;
using QualityAssuranceChecks;
using Wcag;
using AggregateChecks;

namespace IssueFactoryNs
{
    /// <summary>
    /// Functions for constructing check groups.
    /// </summary>
    static class CheckFactory
    {
        public static IIndexedSequence CreateDefault()
        {
            return new PdfUaCheckSet();
        }

        public static IIndexedSequence CreateExtended()
        {
            return new Wcag2CheckSet();
        }

        public static IIndexedSequence CreateBasic()
        {
            return new PacQualityAssuranceCheckSet();
        }

        /// <summary>
        /// The caller's HttpClient is passed to the set's constructor.
        /// </summary>
        public static IIndexedSequence CreateHttp(HttpClient httpClient)
        {
            return new FieldRoleAndLinkCheckSet(httpClient);
        }

        /// <summary>
        /// Constructs a check group.
        /// </summary>
        public static IIndexedSequence CreateNamed(string caption, params IIndexedSequence[] checkSets)
        {
            var result = new NamedCheckSet(caption);

            // An explicit null array yields an empty named group rather than an error.
            if (checkSets == null)
                return result;

            foreach (var checks in checkSets)
                result.Add2(checks);

            return result;
        }

        public static IIndexedSequence CreateNamedFromSequence(string caption, IEnumerable<IIndexedSequence> checkSets)
        {
            // Turning the sequence into an array enumerates a lazy sequence exactly once before
            // any set is added.
            return CreateNamed(caption, checkSets.ToArray());
        }

        class NamedCheckSet : AggregateCheck
        {
            readonly string id;
            readonly string caption;

            internal NamedCheckSet(string caption)
            {
                // The id is built only from fixed values, so it does not depend on the caption,
                // and two named groups with different captions get the same id.
                id = HeaderHolder.IqHOmc6U8O5("LFRvJvw1GW4YF0Nk4fkC4Pfa3wD", "16W3lbl8P45ZF5erwydKNeu0am1", SingletonHolder050.IqHOmc6U8O5(SingletonHolder050.Instance), HeaderHolder.Secondary);
                this.caption = caption;
            }

            public override string Id
            {
                get { return id; }
            }

            public override string Caption
            {
                get { return caption; }
            }
        }
    }
}
