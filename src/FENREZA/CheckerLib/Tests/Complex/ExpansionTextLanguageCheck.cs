using FENREZA.Matterhorn;
using CheckVisitors;
using ContentVisiting;
using MarkedContentModel;
using Tagging;
using Properties = FENREZA.Matterhorn.Properties;
namespace FENREZA.CheckerLib.Tests.Complex
{
    /// <summary>
    /// This class contains the implementation of the check checking: Expansion Text (E) has language.
    /// </summary>
    internal class ExpansionTextLanguageCheck : PdfCheckBase
    {
        /// <summary>
        /// Both flags track the language of enclosing structure elements and marked content, which
        /// the IsFlagged tests below read.
        /// </summary>
        public ExpansionTextLanguageCheck()
        {
            // Track structure elements and link annotations
            InsideManager.SetParentTag(IContentVisitor.CheckCategoryFlags.StructureElements | IContentVisitor.CheckCategoryFlags.LinkAnnotations);
        }

        /// <summary>
        /// Method handler for the start of a marked content
        /// </summary>
        /// <param name="args">The marked content arguments</param>
        public override void OnMarkedContentStart(IMarkedContent args)
        {
            // The base call runs first so InsideManager already reflects this marked content when
            // the language flag is queried.
            base.OnMarkedContentStart(args);

            // Only marked content with an expansion text is checked
            if (args.GetAttributes().Expansion == null)
                return;

            // A document language, or a language on an enclosing element, gives a pass
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.MarkedContent.IsFlagged())
                IncrementPassed();
            else
                // Report the error
                FailOnMarkedContent(args, Properties.Resources.CheckFailExpansionTexHasLanguage);
        }

        /// <summary>
        /// Method handler for the start of a structure element processing
        /// </summary>
        /// <param name="structureElement">The structure element</param>
        public override void OnStructureElementStart(TaggedElement structureElement)
        {
            // The base call runs first so the structure flags include this element before they are
            // read.
            base.OnStructureElementStart(structureElement);

            // Only structure elements with an expansion text are checked
            if (structureElement.Expansion == null)
                return;

            // A document language, or a language on an enclosing element, gives a pass
            if (UtilFunctions.HasDocumentLanguage(CurrentDocument) || InsideManager.GetStructureFlags().IsFlagged())
                IncrementPassed();
            else
                // Report the error
                FailOnStructureElement(structureElement, Properties.Resources.CheckFailExpansionTexHasLanguage);
        }

        /// <summary>
        /// Identifier for the check
        /// </summary>
        public override string Id => @"IDENTIFY_EXPANSION_TEX-_HAS_LANGUAGE";

        /// <summary>
        /// Check caption
        /// </summary>
        public override string Caption => Properties.Resources.CheckCaptionExpansionTexHasLanguage;

        /// <summary>
        /// Gets a value indicating the UA weight of the check
        /// </summary>
        public override uint UAWeight => 1;
    }
}
