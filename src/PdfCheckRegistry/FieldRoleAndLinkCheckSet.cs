/*
 * Bundles two checks into one aggregate under the id "pdfuaWr": the form-field role check and a
 * link reachability check, which receives the HttpClient passed to the constructor.
 */
using AggregateChecks;
using FormFieldChecks;
using LinkChecks;
using System.Net.Http;

namespace PdfCheckRegistry
{
    internal class FieldRoleAndLinkCheckSet : AggregateCheck
    {
        public FieldRoleAndLinkCheckSet(HttpClient a)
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
