using System;
using System.Collections.Generic;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using FontModels;
using PdfNames;
using TypeAnalysis;

namespace CMapPredefinedOrEmbeddedChecks;

/// <summary>
/// Checks if all embedded fonts use a predefined or an embedded CMap. A missing Encoding entry counts as a fail.
/// An Encoding entry naming a predefined CMap counts as a pass, naming any other CMap as a fail.
/// An embedded CMap counts as a pass.
/// </summary>
internal class CMapPredefinedOrEmbeddedCheck : CheckVisitors.PdfCheckBase
{
    private readonly List<FontBase> checkedFonts;

    /// <summary>
    /// Called after a text operator has been parsed.
    /// </summary>
    /// <param name="instruction">The text being parsed.</param>
    public override void OnText(FormattedTexts.FormattedText instruction)
    {
        FontBase font = instruction.GetHost().Font;
        if (!font.IsEmbedded() || checkedFonts.Contains(font)) {
            return;
        }
        try {
            // The Encoding entry is read from the font descriptor dictionary, and a missing entry
            // is a fail.
            Tree.Core.TreeNode encoding = font.Descriptor.GetRootRecord().GetChild(CacheKey.Encoding);
            if (encoding == null) {
                FailOnContentObject(instruction, FENREZA.Matterhorn.Properties.Resources.CheckFailCMapPredefinedOrEmbedded);
            } else if (encoding is PdfName handle) {
                // Identity-H and Identity-V give no result at all, neither a pass nor a fail.
                if (handle.Symbol != CacheKey.IdentityH && handle.Symbol != CacheKey.IdentityV) {
                    // The name of an Encoding is the name of the CMap itself. If the encoding is Identity-H or Identity-V,
                    // no specific CMap is in use, this happens when Type0 CIDFonts originate from OpenType/TrueType fonts,
                    // which embed encoding information directly within the font program. In such cases, the code points
                    // directly correspond to CIDs, and the need for a separate CMap is not applicable.
                    if (KnownTypeRegistry.FindKnownType(handle.Name) != null) {
                        IncrementPassed();
                    } else {
                        FailOnContentObject(instruction, FENREZA.Matterhorn.Properties.Resources.CheckFailCMapPredefinedOrEmbedded);
                    }
                    // Returns early so the finally block still records the font.
                    return;
                }
            } else if (encoding is PdfEncodedStreams.PdfEncodedStream) {
                IncrementPassed();
            }
        } catch {
            return;
        } finally {
            checkedFonts.Add(font);
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215520);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionCMapPredefinedOrEmbedded;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 3;

    public CMapPredefinedOrEmbeddedCheck()
    {
        // Initialised empty so the first occurrence of every embedded font is evaluated.
        checkedFonts = [];
    }
}
