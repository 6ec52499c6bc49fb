/*
 * Requires a metadata stream: the first and any later metadata start each count a pass. A document
 * that ends without any metadata gets one failure.
 */
using FENREZA.Matterhorn.Properties;
using Metadata;

namespace MetadataInCatalogChecks
{
	internal class MetadataInCatalogCheck : CheckVisitors.PdfCheckBase
	{
		private bool metadataFound;

		public override void OnMetadataStart(MetadataStart a)
		{
			metadataFound = true;
			IncrementPassed();
		}

		public override void OnDocumentEnd()
		{
			// The flag is only set by OnMetadataStart, so this reports a document in which no
			// metadata was visited.
			if (!metadataFound)
			{
				AddFailure(Resources.CheckFailMetadataInCatalogExists, -1, null, null);
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(959750396 ^ 959967678);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionMetadataInCatalogExists;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 1u;
			}
		}
	}
}
