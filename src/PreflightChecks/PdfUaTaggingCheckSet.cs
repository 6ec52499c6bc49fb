/*
 * Builds one aggregate check that groups the tag-level checks. Its constructor registers a fixed
 * list of check instances through AddCheck, and the set exposes its own Id and caption. Each
 * registered check is created fresh here, so any per-run state a check keeps belongs to this set's
 * instance. How and when the registered checks run is decided by the AggregateCheck base.
 */
using FENREZA.Matterhorn.Properties;

namespace PreflightChecks
{
	internal class PdfUaTaggingCheckSet : AggregateChecks.AggregateCheck
	{
		/// <summary>
		/// Checks are added in families: document root and grouping tags, headings, paragraph and
		/// list tags, table tags, inline tags, ruby and warichu tags, then figure, formula and form
		/// tags.
		/// </summary>
		public PdfUaTaggingCheckSet()
		{
			// Adding, removing or reordering a line changes only which checks this set holds and
			// the order in which AddCheck receives them.
			AddCheck(new FENREZA.CheckerLib.Tests.Complex.DocumentTagRootCheck());
			AddCheck(new PdfAccessibility.PartTags.PartTagCheck());
			AddCheck(new ArtTagChecks.ArtTagCheck());
			AddCheck(new SectTagChecks.SectTagCheck());
			AddCheck(new FENREZA.CheckerLib.Tests.Complex.DivTagCheck());
			AddCheck(new BlockQuoteTagChecks.BlockQuoteTagCheck());
			AddCheck(new CaptionTagChecks.CaptionTagCheck());
			AddCheck(new Accessibility.Checks.TocTag.TocTagCheck());
			AddCheck(new Accessibility.Checks.TocItem.TocItemTagCheck());
			AddCheck(new IndexTagCheck.IndexTagRule());
			AddCheck(new PrivateTagChecks.PrivateTagCheck());
			// The generic heading check is registered before the six numbered heading rules.
			AddCheck(new HTagChecks.CheckHTag());
			AddCheck(new H1TagCheck.H1TagRule());
			AddCheck(new H2TagCheck.H2TagRule());
			AddCheck(new H3TagCheck.H3TagRule());
			AddCheck(new H4TagCheck.H4TagRule());
			AddCheck(new H5TagCheck.H5TagRule());
			AddCheck(new H6TagCheck.H6TagRule());
			AddCheck(new PTagChecks.PTagCheck());
			AddCheck(new LTagChecks.LTagCheck());
			AddCheck(new LITagChecks.LITagCheck());
			AddCheck(new LblTagRootCheck.LblTagRootRule());
			AddCheck(new LBodyTagChecks.LBodyTagCheck());
			// The table family is registered together: table, row, header cell and data cell, then
			// the head, body and foot sections.
			AddCheck(new App.Checks.TableTags.TableTagCheck());
			AddCheck(new Accessibility.Checks.TRTag.TRTagCheck());
			AddCheck(new Accessibility.Checks.THTag.THTagCheck());
			AddCheck(new App.Checks.TdTags.TDTagCheck());
			AddCheck(new Accessibility.Checks.THeadTag.THeadTagCheck());
			AddCheck(new App.Checks.TagBodies.TBodyTagCheck());
			AddCheck(new Accessibility.Checks.TFootTag.TFootTagCheck());
			AddCheck(new SpanTagChecks.SpanTagCheck());
			AddCheck(new QuoteTagChecks.QuoteTagCheck());
			AddCheck(new PdfAccessibility.NoteTags.NoteTagCheck());
			AddCheck(new ReferenceTagChecks.ReferenceTagCheck());
			AddCheck(new BibEntryTagChecks.BibEntryTagCheck());
			AddCheck(new CodeTagChecks.CodeTagCheck());
			AddCheck(new LinkTagChecks.LinkTagCheck());
			AddCheck(new AnnotTagChecks.AnnotTagCheck());
			// The ruby container check comes first, followed by the three rules that each name
			// RoleName.Grade26 as their parent role.
			AddCheck(new RubyTagChecks.RubyTagCheck());
			AddCheck(new RBTagChecks.RBTagCheck());
			AddCheck(new RTTagChecks.RTTagCheck());
			AddCheck(new RPTagChecks.RPTagCheck());
			AddCheck(new WarichuTagChecks.WarichuTagCheck());
			AddCheck(new WpTagChecks.WpTagCheck());
			AddCheck(new WtTagChecks.WtTagCheck());
			AddCheck(new FigureTagChecks.FigureTagCheck());
			AddCheck(new FormulaTagCheck.FormulaTagRule());
			AddCheck(new FormTagCheck.FormTagRule());
		}

		/// <summary>
		/// The set's Id is fetched from the shared string lookup, in the same way as the Id of each
		/// individual check.
		/// </summary>
		public override string Id => ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064951536);
		public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckSetCaptionPDFUATagging;
	}

}
