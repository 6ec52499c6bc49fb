namespace App.Xml.Formatting;

using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Contains utility methods.
/// </summary>
static class XmlFormatter
{
    /// <summary>
    /// Format xml string.
    /// </summary>
    /// <param name="xml">The xml as string.</param>
    /// <param name="omitXmlDeclaration">Flag for specifying, if the XML declaration should be omitted.</param>
    /// <param name="newLineOnAttributes">Flag for specifying, if each attribute should be on a separate line.</param>
    /// <param name="conformanceLevel">Third writer settings flag.</param>
    /// <returns>A formatted XML as string.</returns>
    public static string FormatXml(string xml, bool omitXmlDeclaration = false, bool newLineOnAttributes = false, bool conformanceLevel = false)
    {
        // Each flag is applied to a fresh settings object, so calls never share writer state.
        XmlWriterSettings settings = new();
        PopupMenuBuilder.IqHOmc6U8O5(settings, omitXmlDeclaration, PopupMenuBuilder.M7bhqv2uL6A);
        PopupMenuBuilder.IqHOmc6U8O5(settings, newLineOnAttributes, PopupMenuBuilder.n1yhqBug9Ip);
        PopupMenuBuilder.IqHOmc6U8O5(settings, conformanceLevel, PopupMenuBuilder.WlOhqAwA1Ck);
        XmlWriterSettings writerSettings = settings;

        // The input is parsed in full before writing, so malformed XML throws instead of returning
        // partial text.
        return FormatXmlWithSettings(xml, writerSettings);
    }

    /// <summary>
    /// Format XML string.
    /// </summary>
    /// <param name="xml">The xml as string.</param>
    /// <param name="xmlWriterSettings">The writer settings.</param>
    /// <returns>A formatted XML as string.</returns>
    public static string FormatXmlWithSettings(string xml, XmlWriterSettings xmlWriterSettings)
    {
        // Parsing into a document first means output reflects the parsed tree, not the original
        // whitespace or layout.
        XmlDocument document = new();
        N69QashZXGgjAR4D0VoL.IqHOmc6U8O5(document, xml, N69QashZXGgjAR4D0VoL.isFhqaQLjIq);
        StringBuilder builder = new();
        StringWriter stringWriter = new(builder);

        // Kept null until creation succeeds, so the finally block only closes a writer that
        // exists.
        XmlWriter writer = null;

        try
        {
            writer = AddressHolder.IqHOmc6U8O5(stringWriter, xmlWriterSettings, AddressHolder.Instance);

            //Serialize new xml from old one.
            SharedStateHolder32.IqHOmc6U8O5(document, writer, SharedStateHolder32.Instance);
        }

        finally

        {
            // The writer must be closed before reading the builder, otherwise buffered output may
            // be missing from the result.
            if (writer != null)
            {
                u425TIOzoWprMarnDP6j.IqHOmc6U8O5(writer, u425TIOzoWprMarnDP6j.Slot10);
            }
        }

        return BuilderText.IqHOmc6U8O5(builder, BuilderText.nNuhSOO76RE);
    }
}
