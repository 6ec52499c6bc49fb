/*
 * Captures the parts of a Uri once, at construction, into readonly fields and exposes them through
 * read-only IUriComponents properties. The same string is read for both user name and password and
 * is split at the separator index found for ':'. The port comes from GetPort, which can replace it
 * with -1. The instance never changes after construction.
 */
using System;
using UriParts;

namespace ParsedUris
{
    using System;

    internal class ParsedUri : IUriComponents
    {
        // Fields
        private readonly string password;
        private readonly string userName;
        private readonly string host;
        private readonly int port;
        private readonly string scheme;
        private readonly string fragment;
        private readonly string query;
        private readonly string path;

        // Methods
        public ParsedUri(Uri uri)
        {
            // Initialize runs before any field is assigned.
            Runtime.StartupController.Initialize();
            this.scheme = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance10);
            // This string and the one on the next line come from the same call. GetUserName keeps
            // the part before the ':' and GetPassword keeps the part after it.
            this.userName = this.GetUserName(SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance11));
            this.password = this.GetPassword(SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance11));
            this.host = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance12);
            this.port = this.GetPort(uri);
            this.path = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance13);
            this.query = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance14);
            this.fragment = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance15);
        }

        private int GetPort(Uri uri)
        {
            string str = SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance16);
            // The port string is adjusted only when this check on the host fails.
            if (!InstanceHolder38.IqHOmc6U8O5(SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance12), InstanceHolder38.Slot4))
            {
                str = InstanceHolder48.IqHOmc6U8O5(str, DispatchHolder.IqHOmc6U8O5(SingletonHolder124.IqHOmc6U8O5(uri, SingletonHolder124.Instance12), DispatchHolder.Slot13), InstanceHolder48.Slot2);
            }
            // If the string does not pass the RegexHelper test against the looked-up pattern, the
            // port is reported as -1 rather than the Uri's own value.
            if (!RegexHelper.IqHOmc6U8O5(str, ResourceKeyProvider.StringLookup.GetMessage(-2014402540 ^ -2014382112), RegexHelper.wEhhhM4qc8g))
            {
                return -1;
            }
            return DispatchHolder.IqHOmc6U8O5(uri, DispatchHolder.Slot14);
        }

        private string GetUserName(string str)
        {
            int index = SharedStateHolder46.IqHOmc6U8O5(str, ':', SharedStateHolder46.Secondary);
            // No ':' found means the whole string is the user name.
            if (index == -1)
            {
                return str;
            }
            return InstanceHolder21.IqHOmc6U8O5(str, 0, index, InstanceHolder21.Slot2);
        }

        private string GetPassword(string str)
        {
            int num = SharedStateHolder46.IqHOmc6U8O5(str, ':', SharedStateHolder46.Secondary);
            // No ':' found means there is no password, so it is null rather than empty.
            if (num == -1)
            {
                return null;
            }
            // The password starts one character past the ':', so the separator is excluded.
            return InstanceHolder48.IqHOmc6U8O5(str, num + 1, InstanceHolder48.Slot2);
        }

        // Properties
        public string Password
        {
            get
            {
                return this.password;
            }
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }
        }

        public string Host
        {
            get
            {
                return this.host;
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
        }

        public string Scheme
        {
            get
            {
                return this.scheme;
            }
        }

        public string Fragment
        {
            get
            {
                return this.fragment;
            }
        }

        public string Query
        {
            get
            {
                return this.query;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
        }
    }
}
