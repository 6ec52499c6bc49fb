/*
 * Wraps a BlobNode as a Destination that identifies itself through IsString. CreateFromPOS makes a
 * new wrapper on every call, and FromBytes wraps raw bytes in a HexString first.
 */
namespace StringObjects
{
    internal class StringObject : 
        Destinations.Destination
    {
        public static StringObject CreateFromPOS(Payloads.BlobNode posString)
        {
            return new StringObject(posString);
        }
        
        public static StringObject FromBytes(byte[] a)
        {
            return new StringObject(new HexData.HexString(a));
        }

        protected StringObject(Payloads.BlobNode a) : base(a)
        {
        }

        
        public override bool IsString()
        {
            return true;
        }



        /// <summary>
        /// The cast relies on the node being the BlobNode the constructor received.
        /// </summary>
        public  Payloads.BlobNode GetText()
        {
            return ((Payloads.BlobNode)this.GetDictionary());
        }

    }
}
