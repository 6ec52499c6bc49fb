/*
 * Builds a URI string from parts set one by one: scheme, user name, password, host, port, path,
 * query and fragment. ToString writes them in that order and calls BuildAuthority for the
 * user-info and host section. A looked-up separator is added before or after a part only when the
 * part doesn't already carry it. Null or empty parts are skipped.
 */
using System.Text;

namespace UriStringBuilders
{
    class UriStringBuilder : UriParsing.IUriComponents
    {
        string Password_;
		string username;
		string host;
		/// <summary>
		/// Port -1 means no port is written. The field starts at 0, so whenever Host is set a port
		/// is written unless Port is set to -1.
		/// </summary>
		int port;
		string scheme;
		string fragment;
		string query;
		string path;
		public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrEmpty(Scheme))	{
				builder.Append(Scheme);
                // The looked-up suffix is appended only when Scheme doesn't already end with the
                // looked-up string it is checked against.
                if (!Scheme.EndsWith(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369641521)))
                {
					builder.Append(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357427452));
				}
			}

			// The prefix is written whenever Host is non-null, even when Host is empty and no user
			// info is set. BuildAuthority runs once for this test and again for the text.
			if (!string.IsNullOrEmpty(BuildAuthority()) || Host != null)	{
				builder.Append(ResourceKeyProvider.StringLookup.GetMessage(~1372938299 ^ -1372965144)).Append(BuildAuthority());
			}

            // The path is appended as it is, with no separator added or checked.
            if (!string.IsNullOrEmpty(Path))
            {
                builder.Append(Path);
            }

			if (!string.IsNullOrEmpty(Query))	{
                // Query and fragment get their looked-up leading separator only when they don't
                // already start with it.
                if (!Query.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1390010318 - 1612481493) ^ -222432545)))
                {
					builder.Append(ResourceKeyProvider.StringLookup.GetMessage(732137051 ^ 732114813));
				}
				builder.Append(Query);
			}
            if (!string.IsNullOrEmpty(Fragment))
            {
                if (!Fragment.StartsWith(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610972916)))
                {
					builder.Append(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600259539));
				}
				builder.Append(Fragment);
			}

			return builder.ToString();
		}

		public string Password
        {
            get	{
				return Password_;
			}
			set
			{
				Password_ = value;
			}
		}

		public string UserName
        {
            get	{
				return username;
			}
			set
			{
				username = value;
			}
		}

		public string Host
        {
            get	{
				return host;
			}
			set
			{
				host = value;
			}
		}

		public int Port
        {
            get	{
				return port;
			}
			set
			{
				port = value;
			}
		}

		public string Scheme
        {
            get	{
				return scheme;
			}
			set
			{
				scheme = value;
			}
		}

		public string Fragment
        {
            get	{
				return fragment;
			}
			set
			{
				fragment = value;
			}
		}

		public string Query
        {
            get	{
				return query;
			}
			set
			{
				query = value;
			}
		}

		public string BuildAuthority()
        {
            StringBuilder builder = new StringBuilder();
            // With both parts set, the user name, a separator and the password are written. With
            // only one set, that one is written alone, without the separator.
            if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password))	{
				builder.Append(UserName).Append(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364819879)).Append(Password);
			}
			else if (!string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password))	{
				builder.Append(UserName);
			}
			else if (string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password))	{
				builder.Append(Password);
			}
			if (Host != null)	{
				// The separator before the host is written only when user info was written before
				// it.
				if (builder.Length != 0)	{
					builder.Append(ResourceKeyProvider.StringLookup.GetMessage(819413927 ^ 819456701));
				}
				builder.Append(Host);
				if (Port != -1)	{
					builder.Append(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084319125)).Append(Port);
				}
			}
			return builder.ToString();
		}

		public string Path
        {
            get	{
				return path;
			}
			set
			{
				path = value;
			}
		}

		/// <summary>
		/// Each construction calls Runtime.StartupController.Initialize before any part can be set.
		/// </summary>
		public UriStringBuilder()
        {
            Runtime.StartupController.Initialize();
        }
    }
}
