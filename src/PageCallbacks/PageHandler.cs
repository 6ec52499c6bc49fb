/*
 * Declares a callback signature that receives a single DocumentStartArgs value.
 */
namespace PageCallbacks
{
    internal delegate void PageHandler(PageModels.DocumentStartArgs page);
}
