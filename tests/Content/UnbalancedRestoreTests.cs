using System.IO;
using System.Linq;
using System.Text;
using App.Document;
using App.Rendering.Tree;
using ContentInterpretation;
using Elements2;
using PdfContentParsing;
using Xunit;

namespace Tests.Content;

public class UnbalancedRestoreTests
{
    // Operator names are the interpreter's hidden strings, as in ContentStreamTests.
    static string Op(int key) => ResourceKeyProvider.StringLookup.GetMessage(key);

    // A content stream with one more Q than q keeps the page's initial state, so what is
    // painted after it still comes out, with the identity matrix.
    [Fact]
    public void ExtraRestoreKeepsTheInitialState()
    {
        string save = Op(-144739191 << 6 ^ -673421394), restore = Op(693332092 ^ 693264676);
        string content = $"{save} 2 0 0 2 10 20 {Op(-1699491323 ^ -358834610 ^ 1882067093)} {restore} {restore} " +
            $"0 0 5 5 {Op(1064995256 ^ 1065079944)} {Op(1675660870 >> 3 ^ 209534972)}";
        var builder = new ContentTreeBuilder(new ResourceCache(), null);
        OperatorInterpreter.GetInstance().Process(
            ContentStreamParser.ReadOperations(new MemoryStream(Encoding.ASCII.GetBytes(content))), builder);

        var shape = Assert.Single(builder.Document().GetOwnerTree().Cast<ShapeBase>());
        Assert.True(shape.GetMatrixState().IsEqualTo(Geometry.Matrices.Matrix.CreateIdentity()));
    }
}
