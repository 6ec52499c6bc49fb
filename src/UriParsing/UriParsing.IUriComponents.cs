/*
 * Mutable URI parts contract: fragment, query and path are marked nullable while the other parts
 * are not, and ToString is redeclared on the interface.
 */
namespace UriParsing
{
    internal interface IUriComponents
    {
        string Password { get; set; }
        string UserName { get; set; }
        string Host { get; set; }
        int Port { get; set; }
        string Scheme { get; set; }

#nullable enable
        string? Fragment { get; set; }
        string? Query { get; set; }
        string? Path { get; set; }
#nullable disable

        public string ToString();
    }
}
