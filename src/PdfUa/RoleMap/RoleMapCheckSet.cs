/*
 * Groups three role-map checks into one aggregate under the structure set: no remapping of
 * standard types, remapping of non-standard types, and no circular mappings.
 */
namespace PdfUa.RoleMap
{
    internal class RoleMapCheckSet : AggregateChecks.AggregateCheck
    {
        public RoleMapCheckSet()
        {
            Add(new StandardStructureChecks.StandardStructureTypeRemapCheck());
            Add(new NonStandardStructureTypeChecks.NonStandardStructureTypeIsRemappedCheck());
            Add(new NoCircularMappingsChecks.NoCircularMappingsCheck());
        }
        public override string Id
        {
            get
            {
                // The left shift runs before the XOR, and in this unchecked constant it can push
                // bits off the top without error.
                return ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596958636);
            }
        }
        public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUARoleMap;
    }
}
