/*
 * Callback type that receives one ContentHolder and returns nothing.
 */
using DocumentHost;

namespace FormXObjectHandlers
{
	internal delegate void FormXObjectHandler(ContentHolder formXObject);
}
