/*
 * Reads a content node's value as a number, giving -1 when it has none.
 */
using PAC_Level_1.PDF_Objects_Properties;

namespace PdfValues
{
    internal class NumericValueResolver 
        : PAC_Level_1.Role_Maps.Role_Map1
    {
        public object 
            ResolveNumber(
            PAC_Level_1.Structure_Types.ContentNode a)
        {
            if (a.HasValue())
            {
                ContentValue 
                    value = a.GetValue();
                if (value
                    .IsNumber())
                {
                    return value.AsNumber()
                        .GetNumber();
                }
            }
            // A value that exists but is not a number also returns -1, so callers cannot tell it
            // from a missing value.
            return -1;
        }
    }
}
