/*
 * Picks the concrete encoding wrapper for a node: a group becomes a DifferencesEncoding, an
 * indexed node becomes a NamedEncoding, and anything else raises an exception. The chosen wrapper
 * is also stored on the node passed in, so later calls return it without dispatching again.
 */
using System;
using DifferencesEncodings;
using Model3;
using NamedEncodings;
using Tree.Core;

namespace PdfEncodings
{
    internal abstract class PdfEncoding : PdfObject
    {
        internal static PdfEncoding CreateFromPOS(TreeNode o)
        {
            if (o.GetAnnotation() == null)
            {
                if (o.IsGroup())
                    o.SetAnnotation(DifferencesEncoding.CreateFromPOS(o.AsGroup()));
                else if (o.IsIndexed())
                    o.SetAnnotation(NamedEncoding.CreateFromPOS(o.AsIndexed()));
                else
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(-233158382 ^ -233089316));
            }
            return (PdfEncoding)o.GetAnnotation();
        }

        protected PdfEncoding()
        {
        }
    }
}
