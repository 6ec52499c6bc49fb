using PdfReport;
using VersionNumbers;
using Xunit;

namespace Tests.DocModel;

public class DocumentVersionTests
{
    // A file whose header says 1.7 and whose catalog names a later version (its /Version entry)
    // is of that later version, which the main window warns about on opening.
    [Fact]
    public void CatalogVersionOverridesAnEarlierHeader()
    {
        string path = System.IO.Path.GetTempFileName();
        using (var file = System.IO.File.Create(path))
            Checks.TestPdf.Untagged(" /Version /2.0").CopyTo(file);
        try
        {
            using var document = PageDocument.OpenFile(path);

            Assert.True(document.Version > PdfVersion.Version1_7);
        }
        finally
        {
            System.IO.File.Delete(path);
        }
    }
}
