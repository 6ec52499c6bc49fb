/*
 * An exporter base whose source must be a structure-tree kid type.
 */
using DocumentNodes;
using XmlWriting;

namespace TypedXmlWriting
{
	internal abstract class XmlExporterBase<TNode> : XmlNodeExporterBase<TNode> where TNode : StructureKid
	{
		protected XmlExporterBase(TNode node) : base(node)
		{
		}
	}
}
