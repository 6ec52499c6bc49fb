/*
 * Pairs the regular-tables check with the table header association check in an aggregate. It is
 * added last among the structure-element sets.
 */
namespace PdfUa.Table
{
    internal class TableCheckSet : AggregateChecks.AggregateCheck
    {
        public TableCheckSet()
        {
            Add(new App.Checks.Tables.TablesAreRegularCheck());
            Add(new Accessibility.Checks.TableHeaderAssociation.TableHeaderAssociationCheck());
        }
        public override string Id
        {
            get
            {
                // unchecked is needed because the sum of these two negative constants falls
                // outside the int range. It must wrap around before the XOR is applied.
                return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1217201936 + -1246024488) ^ 1831695096);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUATable;
    }
}
