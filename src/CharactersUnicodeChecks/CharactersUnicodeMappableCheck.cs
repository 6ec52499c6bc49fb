using FENREZA.Matterhorn.Properties;
using ContentVisiting;

namespace CharactersUnicodeChecks;

/// <summary>
/// Checks if the text of all content conveys the intended meaning,
/// specifically that each character is mappable to a Unicode value.
/// </summary>
internal class CharactersUnicodeMappableCheck : CheckVisitors.PdfCheckBase
{
    public CharactersUnicodeMappableCheck()
    {
        // The Text category makes InsideManager track failures of the enclosing marked content,
        // which is then used to suppress repeats.
        InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.Text);
    }

    /// <summary>
    /// Called after a text operator has been parsed.
    /// </summary>
    /// <param name="instruction">The text being parsed.</param>
    public override void OnText(FormattedTexts.FormattedText instruction)
    {
        // Once the enclosing marked content has failed, further text inside it is not reported
        // again.
        if (InsideManager.MarkedContent.IsSpanned()) {
            return;
        }
        string? unused;
        // Only the success of decoding matters. The decoded string is discarded.
        if (instruction.GetHost().Font.TryGlyphsToString(instruction.Text.ToBytes(), out unused)) {
            IncrementPassed();
        } else {
            FailOnContentObject(instruction, Resources.CheckFailCharactersUnicodeMappable);
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215392);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionCharactersUnicodeMappable;


    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 3;
}
