using CheckVisitors;

namespace FileStructureChecks
{
  /// <summary>
  /// The file's structure, its cross-reference data, trailer and catalog, could be read: the runner
  /// only starts the document once they were.
  /// </summary>
  internal class FileStructureCheck : PdfCheckBase
  {
    public override string Id => nameof(FileStructureCheck);

    public override string Caption => nameof(FileStructureCheck);

    public override uint UAWeight => 5u;

    public override void OnDocumentStart()
    {
      IncrementPassed();
    }
  }
}
