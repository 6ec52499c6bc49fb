/*
 * Wraps a single document-tag checker in a check set, giving it the shared registry and exposing a
 * fixed lookup key and a caption from resources.
 */
namespace DocumentTagSetup
{
    using Assets.Matterhorn.Properties;
    using okgb3rAXBXlgOi8Fle2;
    using OrAxMpAzwlnmUjgXZGo;
    using UPv56SN0d6HsxtogxTL;

    internal class DocumentTagSetCheck : RecordCollection
    {
        public DocumentTagSetCheck(CheckRegistry a)
            : base()
        {
            InitCheck(new CheckSetDocumentTagUAChecker(a));
        }

        public override string LookupKey()
        {
            return "SetPDFUADocumentTag";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckSetCaptionPDFUADocumentTag;
        }
    }
}
