/*
 * Names five node kinds, numbered by default from Document as 0 to Node as 4.
 */
namespace App.Changes
{
	internal enum NodeKind
	{
		Document,
		NodeList,
		AttributeCollection,
		Attribut,
		Node
	}
}
