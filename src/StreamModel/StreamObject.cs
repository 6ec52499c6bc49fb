/*
 * Wraps a PdfStream in one cached StreamObject and exposes its data as DataSource values.
 * CreateFromPOS stores the wrapper through x64cOVehRc and returns the cached instance on later
 * calls. GetStreamItem and SetStreamItem each build a new DataSource around the data they pass on.
 */
using DataModels;
using Figures;
using jukOBXIneRLAOvrMW4W;

namespace StreamModel
{
    internal class StreamObject : ExtendedHandle
    {
        internal static StreamObject CreateFromPOS(PdfStream stream)
        {
            if (stream.SEuc5k6XcE() == null)
                stream.x64cOVehRc(new StreamObject(stream));
            return (StreamObject)stream.SEuc5k6XcE();
        }
        /// <summary>
        /// Private, so instances come only from CreateFromPOS, which keeps one wrapper per stream.
        /// </summary>
        private StreamObject(PdfStream stream)
        {
            n4vn36TJbx(stream);
        }
        public DataSource GetStreamItem()
        {
            return new DataSource(NLxnx2bhCy().PIPY8ppNVw());
        }

        public void SetStreamItem(DataSource source)
        {
            NLxnx2bhCy().SetDecodedData(new DataSource(source));
        }

        public override bool IsStream()
        {
            return true;
        }
    }
}
