/*
 * Contract for running an ItemList of content through an IContentOperators device.
 */
using ContentOperators;
using App.Items;
namespace ContentProcessing
{
    internal interface IContentProcessor
    {
        void Process(ItemList content, IContentOperators device);

    }
}
