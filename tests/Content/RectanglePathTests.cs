using Geometry4;
using PdfArcGeometry;
using ReferenceProxies;
using ShapeFeatures;
using Xunit;

namespace Tests.Content;

public class RectanglePathTests
{
    static Feature Figure(params (double X, double Y)[] points)
    {
        var figure = new Feature(new Point2(0, 0));
        foreach (var (x, y) in points)
            figure.GetStyle().AddElement(new ReferenceProxy(new Point2(x, y)));
        return figure;
    }

    // A closed four-line figure is written as a rectangle only when its third corner lies above
    // the start; any other quadrilateral keeps its lines.
    [Fact]
    public void OnlyAxisAlignedFourLineFiguresAreRectangles()
    {
        var rectangle = ArcBuilder.TryCreateArc(Figure((10, 0), (10, 20), (0, 20), (0, 0)), true, false);
        Assert.NotNull(rectangle);
        Assert.Null(ArcBuilder.TryCreateArc(Figure((10, 0), (10, 20), (5, 30), (0, 0)), true, false));
    }
}
