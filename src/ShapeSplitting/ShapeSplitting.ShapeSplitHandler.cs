using TextLayout2;
using System.Collections.Generic;
namespace ShapeSplitting
{
    /// <summary>
    /// Called with a shape and the list of pieces it was split into.
    /// </summary>
    internal delegate void ShapeSplitHandler(TextLayout2.FormattedText shape, List<TextLayout2.FormattedText> splitted);
}
