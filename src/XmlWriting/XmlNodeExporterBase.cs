/*
 * A base for builders that stores the source object once at construction, exposes it through
 * Source, and leaves BuildElement to subclasses.
 */
using System.Xml;
using DocumentNodes;

namespace XmlWriting
{
	internal abstract class XmlNodeExporterBase<TSource> : XmlBuilding.IXmlElementBuilder
	{
		protected readonly TSource source;
		public abstract XmlElement BuildElement(XmlDocument document);
		protected XmlNodeExporterBase(TSource source)
		{
			this.source = source;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public TSource Source()
		{
			return this.source;
		}
	}
}
