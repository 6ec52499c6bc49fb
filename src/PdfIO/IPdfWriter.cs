/*
 * Declares an output contract with four write operations: CosObject values, single bytes,
 * byte-array ranges and DataSource ranges given as long offset and length.
 */
using DataModels;
using LocationModels;

namespace PdfIO
{
    internal interface IPdfWriter
    {
        int WriteObject(CosObject obj);

        void WriteByte(byte value);

        void Write(DataSource source, long offset, long length);

        void Write(byte[] buffer, int offset, int count);
    }
}
