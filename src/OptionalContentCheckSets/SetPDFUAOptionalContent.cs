/*
 * Bundles two checkers into one check set, one for optional content properties and one for names
 * on optional content objects. Both get the same registry, and the set exposes a fixed lookup key
 * and a caption from resources.
 */
namespace OptionalContentCheckSets
{
    using Assets.Matterhorn.Properties;
    using htB2svtoq4Vpy5MFrH8;
    using okgb3rAXBXlgOi8Fle2;
    using OrAxMpAzwlnmUjgXZGo;
    using pZkZBJwz8j0cfVKqhI4;

    internal class SetPDFUAOptionalContent : RecordCollection
    {
        public SetPDFUAOptionalContent(CheckRegistry a)
            : base()
        {
            InitCheck(new CheckSetOptionalContentPropertiesChecker(a));
            InitCheck(new CheckSetOCObjectsHaveNameChecker(a));
        }

        public override string LookupKey()
        {
            return "SetPDFUAOptionalContent";
        }

        public override string DisplayCaption()
        {
            return Resources.CheckSetCaptionPDFUAOptionalContent;
        }
    }
}
