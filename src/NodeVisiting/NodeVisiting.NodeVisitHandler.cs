/*
 * Delegate for callbacks that receive one NodeBase and return nothing.
 */
using PdfModel;
namespace NodeVisiting
{
    internal delegate void NodeVisitHandler(NodeBase node);
}
