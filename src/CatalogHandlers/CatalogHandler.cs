/*
 * Callback type that receives one CatalogDocument and returns nothing.
 */
using DocumentCatalog;

namespace CatalogHandlers
{
	internal delegate void CatalogHandler(CatalogDocument catalog);
}
