using Accessibility.Checks.TableCells;
using PdfLib.Matterhorn.Properties;
using Roles;

namespace SpanTagChecks
{
	/// <summary>
	/// Behaviour is inherited from TableCellScopeCheck. Only the identity, caption and weight 2 are
	/// set here.
	/// </summary>
	internal class SpanTagCheck : TableCellScopeCheck
	{
        public SpanTagCheck()
            : base(RoleName.Tester, PdfLib.Matterhorn.Properties.Resources.CheckWarnSpanTagAsRoot, PdfLib.Matterhorn.Properties.Resources.CheckFailSpanTagInvalidSyntax, PdfLib.Matterhorn.Properties.Resources.CheckWarnSpanInappropriateUse, PdfLib.Matterhorn.Properties.Resources.CheckWarnSpanInappropriateUse)
        {
        }

        public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-730505182 ^ -730449814);
        public override string Caption => PdfLib.Matterhorn.Properties.Resources.CheckCaptionSpanTag;
		public override uint UAWeight => 2;
    }
}
