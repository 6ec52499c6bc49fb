/*
 * Delegate that receives a FormattedText shape and a list of FormattedText pieces.
 */
using FormattedTexts;
using System.Collections.Generic;
namespace ShapeSplitting
{
    internal delegate void ShapeSplitHandler(FormattedTexts.FormattedText shape, List<FormattedTexts.FormattedText> splitted);
}
