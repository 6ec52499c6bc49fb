/*
 * Turns a CMap name into a parsed CMap object and keeps one parsed object per name, which every
 * caller then shares. GetCMap looks the name up in a process-wide concurrent dictionary. On a
 * miss, its factory asks PdfResources for a stream over the matching embedded resource, parses it
 * with RecordParser.ReadDocument and disposes the stream. A name that matches no case makes
 * PdfResources throw, so nothing is stored and the same failure repeats on every later call for
 * that name.
 */
using System.Collections.Concurrent;
using System.IO;
using App.Errors;
using CMapModel;

namespace PdfCMaps
{
    /// <summary>
    /// 提供根据 CMap 名称创建 CMap 对象的功能。
    /// </summary>
    static class CMapCache
    {
        /// <summary>
        /// 保存创建的 CMap 对象的字典，以提高性能。
        /// </summary>
        static readonly ConcurrentDictionary<string, CMap> cache =
            new ConcurrentDictionary<string, CMap>();

        /// <summary>
        /// 根据 CMap 名称创建 CMap 对象。
        /// </summary>
        /// <param name="name">CMap 名称。</param>
        /// <returns>创建的 CMap 对象。</returns>
        public static CMap GetCMap(string name)
        {
            // When several threads miss on the same name at once, GetOrAdd may run the factory
            // more than once. Only one result is stored and returned to all of them, and the other
            // parses are thrown away. A null name throws ArgumentNullException from the dictionary
            // before any lookup. This class never removes entries, so a parsed CMap stays shared
            // by all callers for the life of the process.
            return cache.GetOrAdd(name, factory =>
            {
                // The factory's own parameter holds the same key, but the captured name is used
                // instead. An unknown name throws here, before the try, so there is no stream to
                // dispose and GetOrAdd stores nothing.
                var stream = PdfResources(name);
                try
                {
                    // If parsing throws, the exception leaves GetOrAdd without adding an entry, so
                    // a later call for the same name reads and parses the resource again.
                    return DocumentRecords.RecordParser.ReadDocument(stream);
                }
                finally
                {
                    // This runs whether ReadDocument returns or throws, so the stream is released
                    // as soon as the CMap has been built from it or parsing has failed.
                    stream?.Dispose();
                }
            });
        }

        /// <summary>
        /// 获取 PDF 资源流的方法。
        /// </summary>
        private static MemoryStream PdfResources(string name)
        {
            // Matching is exact and case-sensitive: "identity-h" or "Identity-H " hits no case and
            // ends at the throw below. Each hit returns a new MemoryStream, which the caller owns
            // and must dispose.
            switch (name)
            {
                case "Identity-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Identity_H);
                case "Identity-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Identity_V);
                case "GBK-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK_EUC_H);
                case "GBK-EUC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK_EUC_V);
                case "GBpc-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBpc_EUC_H);
                case "GBpc-EUC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBpc_EUC_V);
                // The H2 and V2 names reuse the GBK-EUC-H and GBK-EUC-V resources. A request for
                // GBK-EUC-H2 therefore parses the same bytes as GBK-EUC-H, but it gets its own
                // cache entry and a separate CMap object, because the cache key is the requested
                // name.
                case "GBK-EUC-H2": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK_EUC_H);
                case "GBK-EUC-V2": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK_EUC_V);
                case "GBKp-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBKp_EUC_H);
                // GBKp-EUC-H2 likewise reuses the GBKp_EUC_H resource and is cached under its own
                // key.
                case "GBKp-EUC-H2": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBKp_EUC_H);
                case "GBK2K-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK2K_H);
                case "GBK2K-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.GBK2K_V);
                case "UniGB-UCS2-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniGB_UCS2_H);
                case "UniGB-UCS2-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniGB_UCS2_V);
                case "UniGB-UTF16-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniGB_UTF16_H);
                case "UniGB-UTF16-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniGB_UTF16_V);
                case "B5pc-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.B5pc_H);
                case "B5pc-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.B5pc_V);
                case "HKscs-B5-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.HKscs_B5_H);
                case "HKscs-B5-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.HKscs_B5_V);
                case "ETen-B5-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.ETen_B5_H);
                case "ETen-B5-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.ETen_B5_V);
                case "ETenms-B5-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.ETenms_B5_H);
                case "ETenms-B5-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.ETenms_B5_V);
                case "CNS-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.CNS_EUC_H);
                case "CNS-EUC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.CNS_EUC_V);
                case "UniCNS-UCS2-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniCNS_UCS2_H);
                case "UniCNS-UCS2-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniCNS_UCS2_V);
                case "UniCNS-UTF16-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniCNS_UTF16_H);
                case "UniCNS-UTF16-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniCNS_UTF16_V);
                // Resource property names that would start with a digit carry a leading
                // underscore, while the lookup key keeps the plain name, so "83pv-RKSJ-H" selects
                // _83pv_RKSJ_H.
                case "83pv-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources._83pv_RKSJ_H);
                case "90ms-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources._90ms_RKSJ_H);
                case "90ms-RKSJ-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources._90ms_RKSJ_V);
                case "90msp-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources._90msp_RKSJ_H);
                case "90msp-RKSJ-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources._90msp_RKSJ_V);
                case "90pv-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources._90pv_RKSJ_H);
                case "Add-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Add_RKSJ_H);
                case "Add-RKSJ-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Add_RKSJ_V);
                case "EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.EUC_H);
                case "EUC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.EUC_V);
                case "Ext-RKSJ-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Ext_RKSJ_H);
                case "Ext-RKSJ-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.Ext_RKSJ_V);
                // The bare names H and V map to resources whose property names do not follow the
                // key: HorizontalWritingCMap and VerticalWritingCMap.
                case "H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.HorizontalWritingCMap);
                case "V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.VerticalWritingCMap);
                case "UniJIS-UCS2-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UCS2_H);
                case "UniJIS-UCS2-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UCS2_V);
                case "UniJIS-UCS2-HW-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UCS2_HW_H);
                case "UniJIS-UCS2-HW-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UCS2_HW_V);
                case "UniJIS-UTF16-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UTF16_H);
                case "UniJIS-UTF16-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniJIS_UTF16_V);
                case "KSC-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSC_EUC_H);
                case "KSC-EUC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSC_EUC_V);
                case "KSCms-UHC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSCms_UHC_H);
                case "KSCms-UHC-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSCms_UHC_V);
                case "KSCms-UHC-HW-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSCms_UHC_HW_H);
                case "KSCms-UHC-HW-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSCms_UHC_HW_V);
                case "KSCpc-EUC-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.KSCpc_EUC_H);
                case "UniKS-UCS2-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniKS_UCS2_H);
                case "UniKS-UCS2-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniKS_UCS2_V);
                case "UniKS-UTF16-H": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniKS_UTF16_H);
                case "UniKS-UTF16-V": return new MemoryStream(FENREZA.Core.Properties.PdfResources.UniKS_UTF16_V);
            }

            // Reached for any name not listed above. Since this runs inside the GetOrAdd factory,
            // the PageException propagates to the caller of GetCMap and the name stays out of the
            // cache.
            throw new PageException("找不到指定的 CMap 资源");
        }

    }
}
