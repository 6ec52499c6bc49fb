/*
 * Forwards dictionary lookups to a settable inner page source and returns whatever dictionary that
 * source gives.
 */
using Symbols;

namespace ResourceWrappers
{
    internal class ResourceWrapper : PdfXrefSection
    {
        private IPageSource _inner;

        public IPageSource Inner
        {
            get { return _inner; }
            set { _inner = value; }
        }

        public override FontResource GetDictionary()
        {
            return Inner.GetDictionary();
        }
    }
}
