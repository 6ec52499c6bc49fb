/*
 * Read-only parts of a URI, from scheme and credentials to query and fragment.
 */
namespace UriParts
{
	internal interface IUriComponents
	{
		string Password { get; }

		string UserName { get; }

		string Host { get; }

		int Port { get; }

		string Scheme { get; }

		string Fragment { get; }

		string Query { get; }

		string Path { get; }
	}
}
