namespace FENREZA.Matterhorn.Checks;

using System.Text.RegularExpressions;
using FENREZA.Matterhorn.Properties;
using ContentState;
using ContentVisiting;
using MarkedContentElements;
using MarkedContentModel;
using PdfTextLayout;

internal class TaggedContentOutsidePageCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// Inner content of a property list. example: [ /MCID 0 ], [ /Lang (en-US) /ActualText feff0062006f006c0064 /MCID 3 ]
    /// </summary>
    private readonly Regex PropertyListRegex;

    public TaggedContentOutsidePageCheck()
    {
        // Matches an empty string or a single bracketed group with no nested brackets, for example
        // "[ /MCID 0 ]".
        this.PropertyListRegex = new Regex( @"^(\[[^\[\]]*\])?$", RegexOptions.CultureInvariant );

        // Tracks enclosing artifacts, whose content is skipped.
        InsideManager.SetParentTag( IContentVisitor.CheckCategoryFlags.MarkedContent );
    }

    public override void OnMarkedContentStart( IMarkedContent taggedContent )
    {
        base.OnMarkedContentStart( taggedContent );
        // Content inside an artifact is not tagged content, so it is not judged.
        if( InsideManager.MarkedContent.IsArtifact() )
        {
            return;
        }

        var box = taggedContent.GetBoundingBox();
        // Crop box takes precedence; the media box is used only when no crop box is set.
        var page = ( CurrentPage.CropBox ?? CurrentPage.MediaBox );
        // Content with no computed bounds, or touching the page at all, is not reported.
        if( box == null || box.IntersectsWith( page ) )
        {
            return;
        }

        if( !( taggedContent is MarkedContentElement cosObject ) )
        {
            return;
        }

        // Off-page content holding only empty, whitespace or property-list text is ignored.
        if( this.AnalyzeObjects( cosObject ) )
        {
            return;
        }

        WarnOnMarkedContent( taggedContent, Resources.CheckWarnTaggedContentFoundOutsidePage );
    }

    /// <summary>
    /// Checks whether all text inside the container, including nested containers, is empty or only a property list
    /// </summary>
    /// <param name="cosObject"></param>
    /// <returns>a boolean value</returns>
    private bool AnalyzeObjects( ContentContainer cosObject )
    {
        foreach( var pdfObject in cosObject )
        {
            // One non-ignorable item anywhere in the nested containers makes the whole container
            // reportable.
            if( pdfObject is ContentContainer nestedContainer && !this.AnalyzeObjects( nestedContainer ) )
            {
                return false;
            }

            if( pdfObject is IContentStateSource contentState && !this.IsIgnorableText( contentState ) )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns whether the text is empty, whitespace or only a property list
    /// </summary>
    /// <param name="pdfObject"></param>
    /// <returns>a boolean value</returns>
    private bool IsIgnorableText( IContentStateSource pdfObject )
    {
        var formattedText = pdfObject as FormattedTexts.FormattedText;
        if( formattedText == null )
        {
            // Any non-text content state, such as paths or images, is treated as meaningful.
            return false;
        }

        var referenceString = formattedText.UnicodeText;
        return string.IsNullOrWhiteSpace( referenceString ) || this.PropertyListRegex.IsMatch( referenceString );
    }

    public override string Id => "PAC2021-V2Q0L2";

    public override string Caption => Resources.CheckCaptionTaggedContentFoundOutsidePage;

    public override uint UAWeight => 1;
}
