/*
 * Turns a CMap name into a Transcoder and keeps each parsed result in a static dictionary. GetCMap
 * is the entry point: it creates the dictionary on first use and answers repeated names from it.
 * For any other name it asks OpenCMapStream for the matching embedded bytes, passes that stream to
 * CMapParser.bEO8vnRArVY, and stores what comes back under the name.
 */
using FENREZA.PDF.Properties;
using AXErybcw9gS27VeTEWV;
using Localization;
using ShxpugCbLYpIDb7YdGi;
using System.Collections.Generic;
using System.IO;
using Transcoding;

namespace CMapResources
{
	internal class CMapLoader
	{
		/// <summary>
		/// Only names that OpenCMapStream recognises succeed. For an unknown name OpenCMapStream
		/// throws before cache.Add runs, so nothing is stored and every later call with that name
		/// throws again. A null name throws from the dictionary's TryGetValue before any resource
		/// is opened.
		/// </summary>
		public static Transcoder GetCMap(string name)
		{
			// The dictionary is created on the first call. InitializeCache replaces whatever
			// dictionary exists, and its one call here runs only while cache is still null.
			if (cache == null)
			{
				InitializeCache();
			}
			Transcoder result;
			// A hit returns the instance stored by an earlier call, so callers asking for the same
			// name share one Transcoder object.
			if (cache.TryGetValue(name, out result))
			{
				return result;
			}
			// On a miss, the stream from OpenCMapStream goes straight to CMapParser.bEO8vnRArVY.
			// The dictionary then keeps the parsed result, not the raw bytes.
			result = CMapParser.bEO8vnRArVY(OpenCMapStream(name));
			// This line is reached only after TryGetValue found no entry for name, so the key is
			// new at this point.
			cache.Add(name, result);
			return result;
		}

		private static void InitializeCache()
		{
			cache = new Dictionary<string, Transcoder>();
		}

		/// <summary>
		/// Maps a name to a new MemoryStream over one embedded resource byte array. Each check uses
		/// string ==, which is ordinal and case-sensitive, against the string
		/// StringResources.iomkOb79isa returns for a numeric key. Checks run top to bottom and the
		/// first match returns, so if a name equalled two keys the earlier resource would win.
		/// </summary>
		private static MemoryStream OpenCMapStream(string name)
		{
			if (name == StringResources.iomkOb79isa(55500))
			{
				return new MemoryStream(Resources.Adobe_CNS1_0);
			}
			if (name == StringResources.iomkOb79isa(55528))
			{
				return new MemoryStream(Resources.Adobe_CNS1_1);
			}
			if (name == StringResources.iomkOb79isa(55556))
			{
				return new MemoryStream(Resources.Adobe_CNS1_2);
			}
			if (name == StringResources.iomkOb79isa(2334))
			{
				return new MemoryStream(Resources.Adobe_CNS1_3);
			}
			if (name == StringResources.iomkOb79isa(55584))
			{
				return new MemoryStream(Resources.Adobe_CNS1_4);
			}
			if (name == StringResources.iomkOb79isa(55612))
			{
				return new MemoryStream(Resources.Adobe_CNS1_5);
			}
			if (name == StringResources.iomkOb79isa(55640))
			{
				return new MemoryStream(Resources.Adobe_CNS1_6);
			}
			if (name == StringResources.iomkOb79isa(55668))
			{
				return new MemoryStream(Resources.Adobe_CNS1_B5pc);
			}
			if (name == StringResources.iomkOb79isa(55702))
			{
				return new MemoryStream(Resources.Adobe_CNS1_ETen_B5);
			}
			if (name == StringResources.iomkOb79isa(55742))
			{
				return new MemoryStream(Resources.Adobe_CNS1_H_CID);
			}
			if (name == StringResources.iomkOb79isa(55778))
			{
				return new MemoryStream(Resources.Adobe_CNS1_H_Host);
			}
			if (name == StringResources.iomkOb79isa(55816))
			{
				return new MemoryStream(Resources.Adobe_CNS1_H_Mac);
			}
			if (name == StringResources.iomkOb79isa(2374))
			{
				return new MemoryStream(Resources.Adobe_CNS1_UCS2);
			}
			if (name == StringResources.iomkOb79isa(55852))
			{
				return new MemoryStream(Resources.Adobe_GB1_0);
			}
			if (name == StringResources.iomkOb79isa(55878))
			{
				return new MemoryStream(Resources.Adobe_GB1_1);
			}
			if (name == StringResources.iomkOb79isa(55904))
			{
				return new MemoryStream(Resources.Adobe_GB1_2);
			}
			if (name == StringResources.iomkOb79isa(55930))
			{
				return new MemoryStream(Resources.Adobe_GB1_3);
			}
			if (name == StringResources.iomkOb79isa(2442))
			{
				return new MemoryStream(Resources.Adobe_GB1_4);
			}
			if (name == StringResources.iomkOb79isa(55956))
			{
				return new MemoryStream(Resources.Adobe_GB1_5);
			}
			if (name == StringResources.iomkOb79isa(55982))
			{
				return new MemoryStream(Resources.Adobe_GB1_GBK_EUC);
			}
			if (name == StringResources.iomkOb79isa(56020))
			{
				return new MemoryStream(Resources.Adobe_GB1_GBpc_EUC);
			}
			if (name == StringResources.iomkOb79isa(56060))
			{
				return new MemoryStream(Resources.Adobe_GB1_H_CID);
			}
			if (name == StringResources.iomkOb79isa(56094))
			{
				return new MemoryStream(Resources.Adobe_GB1_H_Host);
			}
			if (name == StringResources.iomkOb79isa(56130))
			{
				return new MemoryStream(Resources.Adobe_GB1_H_Mac);
			}
			if (name == StringResources.iomkOb79isa(2478))
			{
				return new MemoryStream(Resources.Adobe_GB1_UCS2);
			}
			if (name == StringResources.iomkOb79isa(56164))
			{
				return new MemoryStream(Resources.Adobe_Japan1_0);
			}
			if (name == StringResources.iomkOb79isa(56196))
			{
				return new MemoryStream(Resources.Adobe_Japan1_1);
			}
			if (name == StringResources.iomkOb79isa(56228))
			{
				return new MemoryStream(Resources.Adobe_Japan1_2);
			}
			if (name == StringResources.iomkOb79isa(56260))
			{
				return new MemoryStream(Resources.Adobe_Japan1_3);
			}
			if (name == StringResources.iomkOb79isa(2542))
			{
				return new MemoryStream(Resources.Adobe_Japan1_4);
			}
			if (name == StringResources.iomkOb79isa(56292))
			{
				return new MemoryStream(Resources.Adobe_Japan1_5);
			}
			if (name == StringResources.iomkOb79isa(56324))
			{
				return new MemoryStream(Resources.Adobe_Japan1_6);
			}
			if (name == StringResources.iomkOb79isa(56356))
			{
				return new MemoryStream(Resources.Adobe_Japan1_90ms_RKSJ);
			}
			if (name == StringResources.iomkOb79isa(56404))
			{
				return new MemoryStream(Resources.Adobe_Japan1_90pv_RKSJ);
			}
			if (name == StringResources.iomkOb79isa(56452))
			{
				return new MemoryStream(Resources.Adobe_Japan1_H_CID);
			}
			if (name == StringResources.iomkOb79isa(56492))
			{
				return new MemoryStream(Resources.Adobe_Japan1_H_Host);
			}
			if (name == StringResources.iomkOb79isa(56534))
			{
				return new MemoryStream(Resources.Adobe_Japan1_H_Mac);
			}
			if (name == StringResources.iomkOb79isa(2574))
			{
				return new MemoryStream(Resources.Adobe_Japan1_UCS2);
			}
			if (name == StringResources.iomkOb79isa(56574))
			{
				return new MemoryStream(Resources.Adobe_Korea1_0);
			}
			if (name == StringResources.iomkOb79isa(56606))
			{
				return new MemoryStream(Resources.Adobe_Korea1_1);
			}
			if (name == StringResources.iomkOb79isa(2650))
			{
				return new MemoryStream(Resources.Adobe_Korea1_2);
			}
			if (name == StringResources.iomkOb79isa(56638))
			{
				return new MemoryStream(Resources.Adobe_Korea1_H_CID);
			}
			if (name == StringResources.iomkOb79isa(56678))
			{
				return new MemoryStream(Resources.Adobe_Korea1_H_Host);
			}
			if (name == StringResources.iomkOb79isa(56720))
			{
				return new MemoryStream(Resources.Adobe_Korea1_H_Mac);
			}
			if (name == StringResources.iomkOb79isa(56760))
			{
				return new MemoryStream(Resources.Adobe_Korea1_KSCms_UHC);
			}
			if (name == StringResources.iomkOb79isa(56808))
			{
				return new MemoryStream(Resources.Adobe_Korea1_KSCpc_EUC);
			}
			if (name == StringResources.iomkOb79isa(2698))
			{
				return new MemoryStream(Resources.Adobe_Korea1_UCS2);
			}
			// Reached when no check matched. The exception message comes from
			// StringResources.iomkOb79isa and does not include the requested name.
			throw new ResourceNotFoundException(StringResources.iomkOb79isa(56856));
		}

		/// <summary>
		/// Null until the first GetCMap call, keyed by the exact name string passed in, and never
		/// cleared by this class.
		/// </summary>
		private static Dictionary<string, Transcoder> cache;
	}
}
