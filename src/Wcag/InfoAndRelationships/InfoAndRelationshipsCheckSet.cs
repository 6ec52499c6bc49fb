/*
 * Builds the WCAG info-and-relationships aggregate from twenty-seven child checks. The children
 * are drawn from many namespaces imported here, covering tagging, artifacts, structure types,
 * tables, encryption, optional content, fonts, CMaps and writing mode. The constructor is the only
 * place the children are wired in: each is created once and passed to Add2 in the order written.
 * Id and Caption then identify the set to whatever consumes the aggregate.
 */
using AggregateChecks;
using Accessibility.Checks.TableHeaderAssociation;
using AccessibleEncryptionChecks;
using App.Checks.Fonts;
using App.Checks.Suspects;
using App.Checks.Tables;
using CharactersUnicodeChecks;
using CMapPredefinedOrEmbeddedChecks;
using CMapReferenceChecks;
using EmbeddedFontChecks;
using FontOrderingChecks;
using FontRegistryIdentityChecks;
using FontSupplementChecks;
using MarkedIsTrueChecks;
using NoArtifactInTaggedContentChecks;
using NoCircularMappingsChecks;
using NonStandardStructureTypeChecks;
using NonSymbolicTTFontEncodingChecks;
using PdfAccessibility.FontGlyphNames;
using Properties = FENREZA.Matterhorn.Properties;
using Type2FontCidToGidCheck;
using WritingModeChecks;
using FENREZA.CheckerLib.Tests.Complex;
using PdfAccessibility.ArtifactContent;
using PdfAccessibility.OptionalContentAutoState;
using PdfAccessibility.OptionalContentNames;
using StandardStructureChecks;

namespace Wcag.InfoAndRelationships
{
	internal class InfoAndRelationshipsCheckSet : AggregateCheck
	{
		public InfoAndRelationshipsCheckSet()
			: base()
		{
			// Tagging, artifact and structure-type children come first, followed by the table and
			// figure children.
			Add2(new MarkedIsTrueCheck());
			Add2(new NoArtifactInTaggedContentCheck());
			Add2(new ArtifactTaggedContentCheck());
			Add2(new ContentTaggedOrArtifactedCheck());
			Add2(new SuspectsIsFalseCheck());
			Add2(new NonStandardStructureTypeIsRemappedCheck());
			Add2(new NoCircularMappingsCheck());
			Add2(new StandardStructureTypeRemapCheck());
			Add2(new TablesAreRegularCheck());
			Add2(new FigureBBoxCheck());
			// Unicode mapping, table headers, encryption and the two optional-content children sit
			// between the structure group and the font group.
			Add2(new CharactersUnicodeMappableCheck());
			Add2(new TableHeaderAssociationCheck());
			Add2(new AccessibleEncryptionCheck());
			Add2(new OCConfigDictHasNameCheck());
			Add2(new OCConfigDictHasNoAutoStateCheck());
			Add2(new NoReferenceXObjectsCheck());
			// From here to the end, the children all come from font-, CMap-, glyph-name- and
			// writing-mode-related namespaces, apart from NoReferenceXObjectsCheck just above.
			Add2(new FontRegistryIdentityCheck());
			Add2(new FontOrderingCheck());
			Add2(new FontSupplementCheck());
			Add2(new Type2FontCidToGidRule());
			Add2(new CMapPredefinedOrEmbeddedCheck());
			Add2(new WritingModeDictStreamCheck());
			Add2(new CMapOnlyPredefinedReferencesCheck());
			Add2(new NonSymbolicTTFontContainsEncodingCheck());
			Add2(new NonSymbolicFontGlyphNamesCheck());
			Add2(new FontsEmbeddedCheck());
			Add2(new SymbolicFontEncodingCheck());
		}

		public override string Id
		{
			// The subtraction sits in unchecked so that a wrapping constant result would not stop
			// compilation; the difference is then XORed.
			get { return ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717666219); }
		}

		public override string Caption
		{
			get { return Properties.Resources.CheckSetCaptionWCAG2InfoAndRelationships; }
		}
	}
}
