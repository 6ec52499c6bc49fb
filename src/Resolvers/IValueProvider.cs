/*
 * Maps a content node to an untyped object value.
 */
namespace Resolvers
{
	internal interface IValueProvider
	{
		object GetValue(Model.ContentNode node);
	}
}
