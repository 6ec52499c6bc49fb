using System;
using System.Collections.Generic;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using FontModels;
using PdfNames;
using TypeAnalysis;

namespace CMapReferenceChecks;

/// <summary>
/// Checks if embedded CMaps of embedded fonts only reference predefined CMaps.
/// An embedded CMap whose UseCMap entry is not the name of a predefined CMap counts as a fail.
/// </summary>
internal class CMapOnlyPredefinedReferencesCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// Holds fonts already evaluated, so each embedded font gives at most one result per document.
    /// </summary>
    private readonly List<FontBase> checkedFonts;

    /// <summary>
    /// Called after a text operator has been parsed.
    /// </summary>
    /// <param name="instruction">The text being parsed.</param>
    public override void OnText(FormattedTexts.FormattedText instruction)
    {
        FontBase font = instruction.GetHost().Font;
        // Non-embedded fonts are out of scope, and List.Contains makes a repeated font lookup
        // linear in the number of checked fonts.
        if (!font.IsEmbedded() || checkedFonts.Contains(font)) {
            return;
        }
        try {
            // A non-stream Encoding, such as a name, gives null here and is not judged by this
            // check.
            PdfEncodedStreams.PdfEncodedStream embeddedCMap = font.Descriptor.GetRootRecord().GetChild(CacheKey.Encoding) as PdfEncodedStreams.PdfEncodedStream;
            if (embeddedCMap == null) {
                return;
            }
            Tree.Core.TreeNode useCMap = embeddedCMap.GetStreamDictionary().GetChild(CacheKey.UseCMap);
            // An embedded CMap without UseCMap references nothing and produces no result.
            if (useCMap == null) {
                return;
            }
            PdfName cMap = useCMap as PdfName;
            // A UseCMap that is present but is not a name, for example an embedded stream, counts
            // as a fail.
            if (cMap == null) {
                FailOnContentObject(instruction, FENREZA.Matterhorn.Properties.Resources.CheckFailCMapOnlyReferencesToPredefinedCMaps);
                return;
            }
            if (KnownTypeRegistry.FindKnownType(cMap.Name) != null) {
                IncrementPassed();
            } else {
                FailOnContentObject(instruction, FENREZA.Matterhorn.Properties.Resources.CheckFailCMapOnlyReferencesToPredefinedCMaps);
            }
        } catch {
            return;
        } finally {
            // Runs on every path, including the early returns and the catch, so each font is
            // examined only once.
            checkedFonts.Add(font);
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215446);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionCMapOnlyReferencesToPredefinedCMaps;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 3;

    public CMapOnlyPredefinedReferencesCheck()
    {
        checkedFonts = [];
    }
}
