/*
 * Declares an empty internal class with no members or behavior.
 */
namespace FontCollections
{
    internal class FontList
    {
    }
}
