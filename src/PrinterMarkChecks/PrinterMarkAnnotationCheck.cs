/*
 * Looks only at printer-mark annotations. It fails any whose structure element is tagged content
 * and counts every other printer mark as passed. Annotations of other subtypes are ignored.
 */
using System;
using AnnotationKinds;
using Annotations.Core;
using CheckVisitors;
using Tagging;
using FENREZA.Matterhorn.Properties;

namespace PrinterMarkChecks
{
	internal class PrinterMarkAnnotationCheck : PdfCheckBase
	{
		public override void OnAnnotation(AnnotationBase a)
		{
			if (a.Type!=AnnotationSubtype.PrinterMark) return;
			// The element looked up here is disposed in the finally block, whether the check
			// passes, fails or throws.
			TaggedElement mark = UtilFunctions.GetStructElemForAnnot(a, CurrentDocument);
			try
            {
				if ( mark == null || !TagUtilsWrapper.IsTaggedContent(mark) ){ IncrementPassed(); return; }
				FailOnAnnotation(a, Resources.CheckFailPrinterMarkAnnotationaNotTagged);
            }
			finally
            {
				if (mark != null) mark.Dispose();
            }
		}


		public override string Id => ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3745691);
		public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionPrinterMarkAnnotationaNotTagged;
		public override uint UAWeight => 1;
    }
}
