using Fonts.Dict;
using CffFormat;

namespace PrivateDicts
{
    /// <summary>
    /// The Private DICT of a compact font: the hinting values its getters read.
    /// </summary>
    partial class PrivateDict : DictReader
    {
        /// <summary>
        /// Reads the Private DICT of length bytes at the decoder's position.
        /// </summary>
        public PrivateDict(CffReader reader, long length)
            : base(reader.GetDecoder(), length)
        {
        }
    }
}
