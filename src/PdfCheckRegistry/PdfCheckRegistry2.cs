using AggregateChecks;
using FormFieldChecks;
using LinkChecks;
using System.Net.Http;

namespace PdfCheckRegistry
{
    /// <summary>
    /// Groups the field role check with the link reachability check under one identifier.
    /// </summary>
    internal class PdfCheckRegistry2 : AggregateCheck
    {
        /// <summary>
        /// The HTTP client is handed to the link check, which owns how it is used.
        /// </summary>
        public PdfCheckRegistry2(HttpClient a)
        {
            Add2(new FormFieldRoleCheck());
            Add2(new LinkReachabilityCheck(a));
        }

        public override string Id
        {
            get
            {
                return "pdfuaWr";
            }
        }

        public override string Caption
        {
            get
            {
                return "localized_caption";
            }
        }
    }
}
