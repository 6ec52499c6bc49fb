/*
 * Checks that each structure element or marked-content sequence with actual text has a language,
 * passing it when the document or the context tracked by InsideManager supplies one and failing
 * that item otherwise. Items inside an enclosing actual-text scope are skipped. Both handlers call
 * the base handler on every path.
 */
namespace ActualTextLanguageChecks
{
    internal class ActualTextLanguageCheck : 
        AccessibilityCheckBase
    {
        public ActualTextLanguageCheck()
        {
            InsideManager.Register(CheckKind.Kind.ActualTextLanguage);
        }

        public override string Id
        {
            get
            {
                // The identifier is decoded from the XOR of two constants, so both constants must
                // change together.
                return StringDecoder.Decode(255708738 ^ 255848022);
            }
        }

        public override string Caption
        {
            get
            {
                return FENREZA.Matterhorn.Properties.Resources.CheckCaptionActualTextHasLanguage;
            }
        }

        public override uint UAWeight
        {
            get
            {
                return 2U;
            }
        }

        public override void OnStructureElementStart(StructElement element)
        {
            // Items without actual text, or nested in an actual-text scope, get only base handling
            // and are neither passed nor failed.
            if (element.ActualText == null || InsideManager.StructureElement().IsInsideActualText())
            {
                base.OnStructureElementStart(element);
                return;
            }
            base.OnStructureElementStart(element);
            // A document-level language satisfies every element; otherwise the language must come
            // from the structure context.
            if (UtilFunctions.DocumentHasLanguage(CurrentDocument) || InsideManager.StructureElement().HasLanguage())
            {
                Pass();
                return;
            }
            FailStructureElement(element, FENREZA.Matterhorn.Properties.Resources.CheckFailActualTextHasLanguage);
        }

        public override void OnMarkedContentStart(MarkedContentStart markedContent)
        {
            // The same rule applies to marked content, whose actual text is read from its
            // properties.
            if (markedContent.GetProperties().ActualText == null || InsideManager.MarkedContent.IsInsideActualText())
            {
                base.OnMarkedContentStart(markedContent);
                return;
            }
            base.OnMarkedContentStart(markedContent);
            if (UtilFunctions.DocumentHasLanguage(CurrentDocument) || InsideManager.MarkedContent.HasLanguage())
            {
                Pass();
                return;
            }
            FailMarkedContent(markedContent, FENREZA.Matterhorn.Properties.Resources.CheckFailActualTextHasLanguage);
        }
    }
}
