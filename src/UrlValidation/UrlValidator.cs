/*
 * Checks a host string in stages. It must first pass IsWellFormed. Then a transformed copy must
 * contain no character from one set. Finally, a leading part of the original must contain no
 * character from a second set. A search result of -1 means no character from the set was found,
 * and only that lets the check continue.
 */
namespace UrlValidation
{
    internal static class UrlValidator
    {
        public static bool IsSafeUrl(string host)
        {
            if (!IsWellFormed(host))
            {
                return false;
            }
            string str = TextDecoder.IqHOmc6U8O5(host, TextDecoder.IQEOzSeFLf3);
            char[] chars = SingletonHolder014.IqHOmc6U8O5(SingletonHolder014.Instance);
            if (SharedStateHolder29.IqHOmc6U8O5(str, chars, SharedStateHolder29.Instance) != -1)
            {
                return false;
            }
            // The prefix length is the host's length minus the transformed string's length. The
            // second character set is searched only in that leading part of the original host.
            string str2 = InstanceHolder21.IqHOmc6U8O5(host, 0, DispatchHolder.IqHOmc6U8O5(host, DispatchHolder.Slot1) - DispatchHolder.IqHOmc6U8O5(str, DispatchHolder.Slot1), InstanceHolder21.Slot1);
            char[] ch2 = SingletonHolder014.IqHOmc6U8O5(SingletonHolder014.Instance2);
            if (SharedStateHolder29.IqHOmc6U8O5(str2, ch2, SharedStateHolder29.Instance) != -1)
            {
                return false;
            }
            return true;
        }

        public static bool IsWellFormed(string host)
        {
            // A host that makes this first check true is rejected before it is transformed.
            if (InstanceHolder38.IqHOmc6U8O5(host, InstanceHolder38.Slot2))
            {
                return false;
            }
            return !InstanceHolder38.IqHOmc6U8O5(TextDecoder.IqHOmc6U8O5(host, TextDecoder.s5HhOnRZHwC), InstanceHolder38.Slot1);
        }
    }
}
