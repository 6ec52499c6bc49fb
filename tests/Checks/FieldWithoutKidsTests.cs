using System.Threading;
using System.Threading.Tasks;
using IssueFactoryNs;
using Xunit;

namespace Tests.Checks;

public class FieldWithoutKidsTests
{
    // Validation over a form whose text field has neither kids nor a widget of its own: the field is
    // terminal and no check stops on an error.
    [Fact]
    public async Task FieldWithoutKidsIsTerminal()
    {
        using var all = CheckFactory.CreateNamed("", CheckFactory.CreateDefault(), CheckFactory.CreateExtended(), CheckFactory.CreateBasic());

        await all.ExecuteChecksAsync(TestPdf.Untagged(" /AcroForm << /Fields [<< /FT /Tx /T (name) >>] >>"), CancellationToken.None);

        Assert.Empty(all.Terminations);
    }
}
