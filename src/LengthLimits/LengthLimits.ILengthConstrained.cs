/*
 * Tree node contract with a settable MaxLen held as a PdfIntegerNumber.
 */
using PdfIntegerNumbers;
namespace LengthLimits
{
    internal interface ILengthConstrained : Document.Tree.ITreeNode
    {
        PdfIntegerNumber MaxLen { get; set; }
    }
}
