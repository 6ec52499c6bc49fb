/*
 * Loads CMap objects from byte resources embedded in the assembly, keyed by a fixed set of names,
 * and caches them. GetCMap checks a process-wide concurrent cache. On a miss it asks OpenResource
 * for a stream over the matching bytes and passes that stream to
 * DocumentRecords.RecordParser.ReadDocument, then stores the result. An unknown name ends in a
 * PageException and is never cached, so each later request for it fails again.
 */
namespace PdfCMapResources
{
    #region Using Directives
    using System.Collections.Concurrent;
    using System.IO;
    using CMapModel;
    using FENREZA.Core.Properties;
    using App.Errors;
    #endregion

    /// <summary>
    /// Static and shared by all callers, with no instance state and no way to clear the cache.
    /// </summary>
    internal static class GlyphMapFactory
    {
        #region Static Fields
        /// <summary>
        /// Maps a CMap name to its parsed CMap for the life of the process, so each resource is
        /// normally parsed once. Keys use the default ordinal comparer, so differently cased names
        /// are separate keys and only the exact spelling gets past OpenResource.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CMap> cache =
            new ConcurrentDictionary<string, CMap>();
        #endregion
        
        
        #region Static Methods
        /// <summary>
        /// Returns the cached CMap for cmapName and parses it on first use. A null name makes
        /// ConcurrentDictionary throw ArgumentNullException before any resource lookup.
        /// </summary>
        public static CMap GetCMap(string cmapName)
        {
            // GetOrAdd does not lock around the factory. Two threads that miss on the same name at
            // once can both parse it, but only one result is stored and both callers get that
            // instance. If the factory throws, nothing is added. The lambda reads the captured
            // cmapName, not its own parameter, and both hold the same key.
            return cache.GetOrAdd(cmapName, (factory) =>
            {
                // The stream is disposed as soon as ReadDocument returns, so the parser has to
                // finish reading before then and must not keep the stream.
                using (var stream = OpenResource(cmapName))
                    return DocumentRecords.RecordParser.ReadDocument(stream);
            });
        }
       
        /// <summary>
        /// Picks the embedded resource whose case label matches cmapName and wraps its bytes in a
        /// new MemoryStream. The caller owns that stream and disposes it.
        /// </summary>
        private static MemoryStream OpenResource(string cmapName)
        {
            // String switch cases compare ordinally and case-sensitively, with no trimming.
            switch (cmapName)
            {
                // The cases fall into four groups by collection prefix. Each group lists numbered
                // entries followed by named encodings. Adding a CMap needs both a PdfResources
                // entry and a case here.
                case "Adobe-CNS1-0":
                    return new MemoryStream(PdfResources.Adobe_CNS1_0);
                case "Adobe-CNS1-1":
                    return new MemoryStream(PdfResources.Adobe_CNS1_1);
                case "Adobe-CNS1-2":
                    return new MemoryStream(PdfResources.Adobe_CNS1_2);
                case "Adobe-CNS1-3":
                    return new MemoryStream(PdfResources.Adobe_CNS1_3);
                case "Adobe-CNS1-4":
                    return new MemoryStream(PdfResources.Adobe_CNS1_4);
                case "Adobe-CNS1-5":
                    return new MemoryStream(PdfResources.Adobe_CNS1_5);
                case "Adobe-CNS1-6":
                    return new MemoryStream(PdfResources.Adobe_CNS1_6);
                case "Adobe-CNS1-B5pc":
                    return new MemoryStream(PdfResources.Adobe_CNS1_B5pc);
                case "Adobe-CNS1-ETen-B5":
                    return new MemoryStream(PdfResources.Adobe_CNS1_ETen_B5);
                case "Adobe-CNS1-H-CID":
                    return new MemoryStream(PdfResources.Adobe_CNS1_H_CID);
                case "Adobe-CNS1-H-Host":
                    return new MemoryStream(PdfResources.Adobe_CNS1_H_Host);
                case "Adobe-CNS1-H-Mac":
                    return new MemoryStream(PdfResources.Adobe_CNS1_H_Mac);
                case "Adobe-CNS1-UCS2":
                    return new MemoryStream(PdfResources.Adobe_CNS1_UCS2);

                case "Adobe-GB1-0":
                    return new MemoryStream(PdfResources.Adobe_GB1_0);
                case "Adobe-GB1-1":
                    return new MemoryStream(PdfResources.Adobe_GB1_1);
                case "Adobe-GB1-2":
                    return new MemoryStream(PdfResources.Adobe_GB1_2);
                case "Adobe-GB1-3":
                    return new MemoryStream(PdfResources.Adobe_GB1_3);
                case "Adobe-GB1-4":
                    return new MemoryStream(PdfResources.Adobe_GB1_4);
                case "Adobe-GB1-5":
                    return new MemoryStream(PdfResources.Adobe_GB1_5);
                case "Adobe-GB1-GBK-EUC":
                    return new MemoryStream(PdfResources.Adobe_GB1_GBK_EUC);
                case "Adobe-GB1-GBpc-EUC":
                    return new MemoryStream(PdfResources.Adobe_GB1_GBpc_EUC);
                case "Adobe-GB1-H-CID":
                    return new MemoryStream(PdfResources.Adobe_GB1_H_CID);
                case "Adobe-GB1-H-Host":
                    return new MemoryStream(PdfResources.Adobe_GB1_H_Host);
                case "Adobe-GB1-H-Mac":
                    return new MemoryStream(PdfResources.Adobe_GB1_H_Mac);
                case "Adobe-GB1-UCS2":
                    return new MemoryStream(PdfResources.Adobe_GB1_UCS2);

                case "Adobe-Japan1-0":
                    return new MemoryStream(PdfResources.Adobe_Japan1_0);
                case "Adobe-Japan1-1":
                    return new MemoryStream(PdfResources.Adobe_Japan1_1);
                case "Adobe-Japan1-2":
                    return new MemoryStream(PdfResources.Adobe_Japan1_2);
                case "Adobe-Japan1-3":
                    return new MemoryStream(PdfResources.Adobe_Japan1_3);
                case "Adobe-Japan1-4":
                    return new MemoryStream(PdfResources.Adobe_Japan1_4);
                case "Adobe-Japan1-5":
                    return new MemoryStream(PdfResources.Adobe_Japan1_5);
                case "Adobe-Japan1-6":
                    return new MemoryStream(PdfResources.Adobe_Japan1_6);
                case "Adobe-Japan1-90ms-RKSJ":
                    return new MemoryStream(PdfResources.Adobe_Japan1_90ms_RKSJ);
                case "Adobe-Japan1-90pv-RKSJ":
                    return new MemoryStream(PdfResources.Adobe_Japan1_90pv_RKSJ);
                case "Adobe-Japan1-H-CID":
                    return new MemoryStream(PdfResources.Adobe_Japan1_H_CID);
                case "Adobe-Japan1-H-Host":
                    return new MemoryStream(PdfResources.Adobe_Japan1_H_Host);
                case "Adobe-Japan1-H-Mac":
                    return new MemoryStream(PdfResources.Adobe_Japan1_H_Mac);
                case "Adobe-Japan1-UCS2":
                    return new MemoryStream(PdfResources.Adobe_Japan1_UCS2);

                case "Adobe-Korea1-0":
                    return new MemoryStream(PdfResources.Adobe_Korea1_0);
                case "Adobe-Korea1-1":
                    return new MemoryStream(PdfResources.Adobe_Korea1_1);
                case "Adobe-Korea1-2":
                    return new MemoryStream(PdfResources.Adobe_Korea1_2);
                case "Adobe-Korea1-H-CID":
                    return new MemoryStream(PdfResources.Adobe_Korea1_H_CID);
                case "Adobe-Korea1-H-Host":
                    return new MemoryStream(PdfResources.Adobe_Korea1_H_Host);
                case "Adobe-Korea1-H-Mac":
                    return new MemoryStream(PdfResources.Adobe_Korea1_H_Mac);
                case "Adobe-Korea1-KSCms-UHC":
                    return new MemoryStream(PdfResources.Adobe_Korea1_KSCms_UHC);
                case "Adobe-Korea1-KSCpc-EUC":
                    return new MemoryStream(PdfResources.Adobe_Korea1_KSCpc_EUC);
                case "Adobe-Korea1-UCS2":
                    return new MemoryStream(PdfResources.Adobe_Korea1_UCS2);

                default:
                    // Reached for any other name, including the empty string. Because this runs
                    // inside the GetOrAdd factory, the failure propagates to the caller and
                    // nothing is cached.
                    throw new PageException("Resource file not found.");
            }
        }

        #endregion
    }
}
