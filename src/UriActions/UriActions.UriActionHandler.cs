/*
 * Delegate for handlers that receive one UriAction and return nothing.
 */
namespace UriActions
{
    internal delegate void UriActionHandler(Annotations.Uri.UriAction uriAction);
}
