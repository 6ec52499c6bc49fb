/*
 * Splits a URI string into scheme, user name, password, host, port, path, query and fragment, held
 * in private fields behind read-only properties. The constructor initializes the runtime, sets the
 * port to -1 as the "no port" value and then calls Parse. Parse cuts the fragment off the end
 * first and the query next, so each later step sees only the text that remains. When an authority
 * is found, the text before it gives the scheme and TryParseAuthority splits the authority itself.
 * Otherwise the scheme and path are cut by separator positions alone; every separator and pattern
 * comes from ResourceKeyProvider.StringLookup.
 */
using System;
using System.Text.RegularExpressions;

namespace UrlParsing
{
    partial class ParsedUri : UriCore.IUriComponents
    {
        string password;
        string username;
        string host;
        int port;
        string scheme;
        string fragment;
        string query;
        string path;
        public ParsedUri(string uriString)
        {
            Runtime.StartupController.Initialize();
            // The port keeps -1 unless TryParseAuthority runs and reports success, because that is
            // the only place Parse assigns Port.
            port = -1;
            Parse(uriString);
        }

        void Parse(string a)
        {
            int fragmentIndex;
            string fragmentText;
            // The fragment is removed before the query is searched, so the query search only sees
            // text that comes before the fragment separator.
            if (TryFindFragment(a, out fragmentIndex,
            out fragmentText))
            {
                // The separator itself is dropped here, and the fragment text also excludes it
                // because TryFindFragment takes the text from index + 1.
                a = a.Substring(0, fragmentIndex);
                Fragment = fragmentText;
            }
            
            int queryIndex;string queryText;
            if (TryFindQuery(a, out queryIndex,
            out queryText))
            {
                a = a.Substring(0, queryIndex);
                Query = queryText;
            }

            int authorityIndex;
            string authority;
            string parsedPassword;
            string parsedUserName;
            string parsedHost;
            int parsedPort;
            if (TryFindAuthority(a, out authorityIndex, out authority))
            {
                string prefix = a.Substring(0, authorityIndex);

                string parsedScheme;
                if (TryGetScheme(prefix, out parsedScheme))
                { Scheme = parsedScheme; }

                if (TryParseAuthority(authority, out
                parsedUserName, out parsedPassword, out
                parsedHost, out parsedPort))
                {
                    UserName = parsedUserName;
                    Password = parsedPassword;
                    Host = parsedHost;
                    Port = parsedPort;
                }

                // The path starts after the authority and the two characters at authorityIndex
                // that come before it; for example, with authorityIndex 5 and an 11-character
                // authority, the path starts at index 18.
                Path = a.Substring(authorityIndex + 2 + authority.Length);
            }
            else
            {
                int markerIndex = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102352686), StringComparison.CurrentCulture);
                int schemeEnd = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084319125), StringComparison.CurrentCulture);
                // With no scheme separator, the whole remaining text becomes the path and Scheme
                // stays null.
                if (schemeEnd == -1)
                {
                    Path = a;
                    return;
                }
                // A scheme is taken only when its separator comes before the marker or the marker
                // is absent. If the marker is at index 3 and the scheme separator is at index 7,
                // no scheme is set and the full text becomes the path.
                if (markerIndex == -1 || schemeEnd < markerIndex)
                {
                    Scheme = a.Substring(0, schemeEnd);
                    Path = a.Substring(schemeEnd + 1);
                    return;
                }
                Path = a;
            }
        }

        bool TryParseAuthority(string a,
        out string userName, out string userPassword, out string hostName, out int portNumber)
        {
            userName = null;
            userPassword = null;
            hostName = null;
            portNumber = -1;
            // Group 1 of the first pattern is the host; the second pattern is tried only when the
            // first one fails to match.
            Match match = Regex.Match(a, ResourceKeyProvider.StringLookup.GetMessage(-2069951267 << 6 ^ 667128946));
            if (match != null && match.Success)
            {
                hostName = match.Groups[1].Value;
            }
            else
            {
                Match fallbackMatch = Regex.Match(a, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717725459));
                if (fallbackMatch != null && fallbackMatch.Success)
                {
                    hostName = fallbackMatch.Groups[1].Value;
                }
            }

            // When neither pattern gives a host, the authority is split by hand. User info is the
            // text before the first user-info separator and is split again into name and password.
            // The rest is split into host and port at the first port separator.
            if (string.IsNullOrEmpty(hostName))
            {
                int index = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(unchecked(945563804 + 679940945) ^ 1625527031), StringComparison.CurrentCulture);
                if (index != -1)
                {
                    string userInfo = a.Substring(0, index);
                    a = a.Substring(index + 1);
                    index = userInfo.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294631353), StringComparison.CurrentCulture);
                    if (index == -1)
                    {
                        userName = userInfo;
                    }
                    else
                    {
                        userName = userInfo.Substring(0, index);
                        userPassword = userInfo.Substring(index + 1);
                    }
                }
                index = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311334520), StringComparison.CurrentCulture);
                if (index == -1)
                {
                    hostName = a;
                }
                else
                {
                    hostName = a.Substring(0, index);
                    // int.TryParse sets portNumber to 0 when the text after the separator is empty
                    // or not numeric, so the port is 0 here rather than -1.
                    int.TryParse(a.Substring(index + 1), out portNumber);
                }
            }
            else
            {
                // User info is everything before the first occurrence of the host text in the
                // authority.
                int hostIndex = a.IndexOf(hostName, StringComparison.CurrentCulture);
                string userInfo = a.Substring(0, hostIndex);
                TryParseUserInfo(userInfo, out userName, out userPassword);
                // Skips one separator character after the host; if the host ends the string no
                // port text follows and the port stays -1.
                int portStart = hostIndex + hostName.Length + 1;
                if (portStart <= a.Length)
                {
                    string portText = a.Substring(portStart);
                    // When exactly one character follows the host, portText is empty and TryParse
                    // sets the port to 0.
                    int.TryParse(portText, out portNumber);
                }
            }
            // Every branch above leaves hostName non-null: a regex group value is never null, and
            // the manual split always assigns it. So this evaluates to true whenever the method
            // returns normally.
            return !string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(userPassword) || hostName != null || portNumber != -1;
        }

        bool TryParseUserInfo(string a, out string userName,
        out string userPassword)
        {
            userName = null;
            userPassword = null;

            // For null or empty user info, both outputs stay null; the caller in TryParseAuthority
            // does not use the return value.
            if (string.IsNullOrEmpty(a))
            {
                return false;
            }
            // The split is at the first separator, so a password may itself contain the separator;
            // a trailing separator gives an empty password.
            int separatorIndex = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68920743), StringComparison.CurrentCulture);
            if (separatorIndex == -1)
            {
                userName = a;
            }
            else
            {
                userName = a.Substring(0, separatorIndex);
                userPassword = a.Substring(separatorIndex + 1);
            }
            return true;
        }

        bool TryFindQuery(string a, out int index, out string text)
        {
            text = null;

            // This is an ordinal search for the first occurrence. With the separator at index 4 in
            // a 10-character string, the query text is the last 5 characters.
            index = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374773510), StringComparison.Ordinal);
            if (index == -1)
            {
                return false;
            }
            text = a.Substring(index + 1);
            return true;
        }

        bool TryFindFragment(string a, out int index, out string text)
        {
            text = null;

            // Only the first fragment separator counts; any later ones stay inside the fragment
            // text.
            index = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(962029236 >> 1 ^ 480975482), StringComparison.Ordinal);
            if (index == -1)
            {
                return false;
            }
            text = a.Substring(index + 1);
            return true;
        }

        bool TryGetScheme(string a, out string schemeText)
        {
            schemeText = null;
            // The scheme is the prefix text before the first scheme separator.
            int schemeEnd = a.IndexOf(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169249712), StringComparison.CurrentCulture);
            if (schemeEnd == -1)
            {
                return false;
            }
            schemeText = a.Substring(0, schemeEnd);
            return true;
        }

        /// <summary>
        /// Each property has a private setter, so its value is fixed once construction finishes.
        /// </summary>
        public string Password
        {
            get	{
				return password;
			}
			private set
			{
				password = value;
			}
        }

		public string UserName
        {
            get	{
				return username;
			}
			private set
			{
				username = value;
			}
        }

		public string Host
        {
            get	{
				return host;
			}
			private set
			{
				host = value;
			}
        }

		public int Port
        {
            get	{
				return port;
			}
			private set
			{
				port = value;
			}
        }

		public string Scheme
        {
            get	{
				return scheme;
			}
			private set
			{
				scheme = value;
			}
        }

		public string Fragment
        {
            get	{
				return fragment;
			}
			private set
			{
				fragment = value;
			}
        }

		public string Query
        {
            get	{
				return query;
			}
			private set
			{
				query = value;
			}
        }

		/// <summary>
		/// Every path through Parse assigns Path, so after construction it is never null, even when
		/// no other part is found.
		/// </summary>
		public string Path
        {
            get	{
				return path;
			}
			private set
			{
				path = value;
			}
        }
    }
}
