/*
 * Compares link destinations with the rectangles of structure elements, but only once the whole
 * document has been walked. Grade24 elements go through ProcessLink, which adds a small square
 * around each resolved destination point to overlapRects, keyed by page index. Grade20 elements go
 * through ProcessNote, which stores their rectangle in suspectRects. At document end, each stored
 * rectangle counts a pass if it intersects any destination square under the same key, and gets a
 * warning otherwise. Because the comparison waits until the end, a link can come before or after
 * the element it points to.
 */
namespace FENREZA.Matterhorn.Checks;

using FENREZA.Matterhorn.Properties;
using AnnotationHolders;
using Annotations.Link;
using Annotations.Text;
using ExplicitDestinations;
using Geometry6;
using PdfPageTree;
using PdfPages;
using Roles;
using System;
using System.Collections.Generic;
using System.Linq;
using Tagging;

internal class NoteReferringLinkCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// Holds the 8-by-8 squares around destination points, keyed by the page Index computed in
    /// ProcessLink. Only ProcessLink adds to it.
    /// </summary>
    private readonly Dictionary<int, IList<Rectangle2>> overlapRects;

    /// <summary>
    /// Keyed by the value from TagUtilsWrapper.ToInt, which is used as the page key here too.
    /// </summary>
    private readonly Dictionary<int, IList<(Rectangle2 Rectangle, TaggedElement Element)>> suspectRects;

    public override string Id => "PAC2021-JXT9S8";

    public override string Caption => Resources.CheckCaptionNoteHasReferringLinkOnPage;

    public override uint UAWeight => 1;

    public NoteReferringLinkCheck()
    {
        this.overlapRects = new Dictionary<int, IList<Rectangle2>>();
        this.suspectRects = new Dictionary<int, IList<( Rectangle2 Rectangle, TaggedElement Element )>>();
    }

    public override void OnStructureElementStart( TaggedElement elem )
    {
        base.OnStructureElementStart( elem );

        var role = TagUtilsWrapper.GetRoleMappedType( elem, PdfRoleMap );
        if( RoleName.Grade24.Matches( role ) )
        {
            this.ProcessLink( elem );
        }
        else if( RoleName.Grade20.Matches( role ) )
        {
            this.ProcessNote( elem );
        }
    }

    public override void OnDocumentEnd()
    {
        foreach( var pageNum in this.suspectRects.Keys )
        {
            // A key with stored rectangles but no destination squares gets an empty list, so Any
            // is false and every rectangle under that key is warned.
            if( !this.overlapRects.TryGetValue( pageNum, out _ ) )
            {
                this.overlapRects[pageNum] = new List<Rectangle2>();
            }

            foreach( var (rectangle, element) in this.suspectRects[pageNum] )
            {
                // Each stored rectangle is either counted as a pass or warned exactly once,
                // depending on whether it touches any square under its key.
                if( this.overlapRects[pageNum].Any( rect => rectangle.IntersectsWith( rect ) ) )
                {
                    IncrementPassed();
                    continue;
                }

                WarnOnStructureElement( element, Resources.CheckWarningNoteHasReferringLinkOnPage );
            }
        }
    }

    private void ProcessLink( TaggedElement elem )
    {
        // Takes the first kid that is an AnnotationHolder. If there is no such kid, or its
        // annotation is not a LinkAnnotation, the result is null and the element is ignored.
        var linkAnnotation = elem.Kids
            .Select( kid => kid as AnnotationHolder )
            .FirstOrDefault( kidMarkedObjectReference => kidMarkedObjectReference != null )?
            .GetAnnotation() as LinkAnnotation;

        if( linkAnnotation == null )
        {
            return;
        }

        // A NotImplementedException while reading Action is caught, and that link is skipped
        // instead of stopping the check.
        try
        {
            if( linkAnnotation.Action is not TextAnnotation )
            {
                return;
            }
        }
        catch( NotImplementedException )
        {
            return;
        }

        var link = ( TextAnnotation )linkAnnotation.Action;

        // The catalog's named destinations are passed for resolving, or null when there is no name
        // dictionary. Only Item1 of the returned tuple is used.
        var destination = UtilFunctions.ResolveDestination( link.ResolveDestination(), CurrentDocument.GetCatalog().GetNameDictionary()?.GetDestinations() ).Item1;
        if( destination == null )
        {
            return;
        }

        // An InvalidCastException anywhere while reading coordinates or the page drops this link
        // without adding a square.
        try
        {
            double top;
            double left;
            PageObject page;

            var destinationObject = destination.GetSource();

            // XYZ and FitR destinations give both top and left. FitH and FitBH give only top, so
            // left becomes 0. Any other kind sets int.MinValue markers and a null page, which the
            // check below rejects.
            switch( destinationObject )
            {
                case XyzDestination xyzDestination:
                    (top, left, page) = (xyzDestination.GetTop().Number.GetDoubleValue(), xyzDestination.GetLeft().Number.GetDoubleValue(), xyzDestination.Page);
                    break;
                case FitHDestination fitHDestination:
                    (top, left, page) = (fitHDestination.GetTop().Number.GetDoubleValue(), 0, fitHDestination.Page);
                    break;
                case FitRDestination fitRDestination:
                    (top, left, page) = (fitRDestination.GetTop().Number.GetDoubleValue(), fitRDestination.GetLeft().Number.GetDoubleValue(), fitRDestination.Page);
                    break;
                case FitBHDestination fitBHDestination:
                    (top, left, page) = (fitBHDestination.GetTop().Number.GetDoubleValue(), 0, fitBHDestination.Page);
                    break;
                default:
                    (top, left, page) = (int.MinValue, int.MinValue, null);
                    break;
            }

            // A destination with no page object gives index -1, which the check below also
            // rejects.
            var pageIndex = page == null ? -1 : PdfPage.Wrap( page, CurrentDocument.GetCatalog() ).Index;

            if( top == int.MinValue || left == int.MinValue || pageIndex == -1 )
            {
                return;
            }

            if( !this.overlapRects.TryGetValue( pageIndex, out _ ) )
            {
                this.overlapRects.Add( pageIndex, new List<Rectangle2>() );
            }

            // Builds the square from the point with a margin of 4 on each side. For example, left
            // 100 and top 700 pass 96, 696, 104, 704.
            this.overlapRects[pageIndex].Add( new Rectangle2( left - 4, top - 4, left + 4, top + 4 ) );
        }
        catch( InvalidCastException )
        {
        }
    }

    private void ProcessNote( TaggedElement elem )
    {
        // If the key is -1 or there is no rectangle, the element cannot be placed, so it is
        // skipped with neither a pass nor a warning.
        var localId = TagUtilsWrapper.ToInt( elem );
        var rect = TagUtilsWrapper.ItemAt( elem, localId, CurrentDocument );

        if( localId == -1 || rect == null )
        {
            return;
        }

        if( !this.suspectRects.TryGetValue( localId, out _ ) )
        {
            this.suspectRects.Add( localId, new List<( Rectangle2 Rectangle, TaggedElement Element )>() );
        }

        // The element is stored with its rectangle so that OnDocumentEnd can warn on that exact
        // element.
        this.suspectRects[localId].Add( ( rect, elem ) );
    }
}
