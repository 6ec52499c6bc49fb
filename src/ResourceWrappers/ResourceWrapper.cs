using Model3;
using FunctionDictionaries;
using Naming;

namespace ResourceWrappers
{
    internal class ResourceWrapper
    {
        private PdfObject resource;

        internal ResourceWrapper(FunctionDictionary a)
        {
            SetResource(a);
        }

        internal ResourceWrapper(NameWrapper a)
        {
            SetResource(a);
        }

        public PdfObject GetResource()
        {
            return resource;
        }

        private void SetResource(PdfObject a)
        {
            resource = a;
        }

        /// <summary>
        /// The copy takes the next object after the held resource and keeps the same wrapper kind.
        /// </summary>
        public ResourceWrapper Duplicate()
        {
            if (GetResource() is FunctionDictionary)
            {
                return new ResourceWrapper((FunctionDictionary)GetResource().GetNext());
            }
            else
            {
                return new ResourceWrapper((NameWrapper)GetResource().GetNext());
            }
        }

        /// <summary>
        /// Two nulls count as the same and one null as different.
        /// </summary>
        public static bool IsSameResource(ResourceWrapper a, ResourceWrapper b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            // Two names match when their symbols are equal, even across distinct wrapper
            // instances.
            if (a.GetResource() is NameWrapper && b.GetResource() is NameWrapper)
            {
                return ((NameWrapper)a.GetResource()).Value.Symbol == ((NameWrapper)b.GetResource()).Value.Symbol;
            }

            // Any other pairing is compared by the wrapped object, so separate wrappers of the
            // same function are the same.
            return a.GetResource() == b.GetResource();
        }
    }
}
