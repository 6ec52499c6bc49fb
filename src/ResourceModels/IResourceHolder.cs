/*
 * A content state source whose resource dictionary can be read and replaced.
 */
namespace ResourceModels
{
	internal interface IResourceHolder : ContentState.IContentStateSource
	{
		Pdf.Dictionaries.DictionaryWrapper GetResourceRef();

		void SetResourceRef(Pdf.Dictionaries.DictionaryWrapper resources);
	}
}
