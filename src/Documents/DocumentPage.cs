/*
 * Holds an object's number and generation together with the byte source they belong to. The
 * constructor sets all three, and the private setters leave them read-only to every other class.
 */
namespace Documents
{
    internal class DocumentPage
    {
        private int number;
        private int generation;
        private Input.ByteSource document;

        /// <summary>
        /// The parameters map as a to Number, b to Generation and c to Document. The assignments do
        /// not depend on each other, so their order does not matter.
        /// </summary>
        public DocumentPage(int a, int b, Input.ByteSource c)
        {
            Generation = b;
            Number = a;
            Document = c;
        }

        public int Number
        {
            get
            {
                return number;
            }

            private set
            {
                number = value;
            }
        }

        public int Generation
        {
            get
            {
                return generation;
            }

            private set
            {
                generation = value;
            }
        }

        public Input.ByteSource Document
        {
            get
            {
                return document;
            }

            private set
            {
                document = value;
            }
        }
    }
}
