/*
 * Picks an XML builder for a structure kid by checking its kind in a fixed order. The first
 * matching check wins, the kid is cast to that check's type, and a kid that matches no check gets
 * null.
 */
using DocumentNodes;
using XmlBuilding;
using PageTextExport;
using MarkedContentRefs;
using PropertyValueExport;
using AnnotationHolders;
using ElementExport;
using Tagging;

namespace WriterFactories
{
	internal static class ExporterFactory
	{
		public static IXmlElementBuilder CreateWriter(StructureKid kid)
		{
			if (kid.IsHidden())
			{
				return new PageTextExporter((MarkedContentRef)kid);
			}
			if (kid.IsRequired())
			{
				return new PropertyValueExporter((AnnotationHolder)kid);
			}
			if (kid.IsAttached())
			{
				return new ElementExporter((TaggedElement)kid);
			}
			return null;
		}
	}
}
