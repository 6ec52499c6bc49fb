namespace KidKinds
{
    /// <summary>
    /// The kind of a structure element's kid as it stands in the file: a dictionary (a structure
    /// element or an object reference), an array, a name or an integer (a marked-content id).
    /// </summary>
    internal interface IPdfFlags
    {
        bool IsArray();

        bool IsDictionary();

        bool IsName();

        bool IsInteger();
    }
}
