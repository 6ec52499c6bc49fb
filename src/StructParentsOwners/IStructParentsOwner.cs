/*
 * Holds an optional StructParents number that can be read and written; null when absent.
 */
namespace StructParentsOwners
{
	internal interface IStructParentsOwner
	{
		int? StructParents { get; set; }
	}
}
