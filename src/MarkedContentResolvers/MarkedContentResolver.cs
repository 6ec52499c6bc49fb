/*
 * Resolves a marked-content reference to the IMarkedContent it names, again on each read of the
 * property. When the stream owner is a form XObject, the ID is searched in that form's structure
 * content. When there is no stream owner, the ID is looked up on the reference's page. Any other
 * kind of stream owner throws NotSupportedException.
 */
using System;
using MarkedContentRefs;
using Pdf.FormXObjects2;
using PdfStructureTree;
using DocumentHost;
using MarkedContentModel;
using App.Pages;

namespace MarkedContentResolvers
{
    internal class MarkedContentResolver
    {
        private readonly MarkedContentRef reference;

        public MarkedContentResolver(MarkedContentRef a)
        {
            this.reference = a;
        }

        public IMarkedContent MarkedContent
        {
            get
            {
                if (this.reference.GetStreamOwner() != null)
                {
                    if (!(this.reference.GetStreamOwner() is FormXObject))
                        throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(1989808755 ^ 1989858161));

                    ContentHolder holder = new ContentHolder(this.reference.GetStreamOwner() as FormXObject);
                    StructureElement element = holder.Content();
                    return element.FindByMcid(this.reference.ID);
                }

                // The page wrapper is disposed as soon as the lookup returns.
                using (PageWrapper page = new PageWrapper(this.reference.Page))
                    return page.GetOwner().FindMarkedContent(this.reference.ID);
            }
        }
    }
}
