/*
 * Walks the whole object graph of each document from the trailer's Root and reports one pass or
 * failure per dictionary whose Type name is Filespec, depending on whether it has both an F and a
 * UF entry. The walk works by visitor double dispatch: each element's Accept calls back into the
 * matching Visit overload. Arrays and dictionaries recurse into their children. Indirect
 * references are followed only the first time they are met, so shared and cyclic objects end the
 * walk. All other element kinds, streams included, are leaves where nothing happens.
 */
using System;
using System.Collections.Generic;
namespace FontDictionaryChecks
{
	internal class FsDictContainsFAndUfCheck : BaseCheck, PdfVisitors.IPdfVisitor
	{
		/// <summary>
		/// Used only as a set of references already followed; the stored value is always 0.
		/// </summary>
		private Dictionary<LocationModels.CosObject, int> visitedObjects;
		public FsDictContainsFAndUfCheck(CheckRegistry registry)
		{
			RegisterHandlers(registry);
		}
		protected void RegisterHandlers(CheckRegistry registry)
		{
			registry.AddStartHandler(new ActionHandler(OnDocumentStart));
		}
		private void OnDocumentStart(ContentRoot content)
		{
			visitedObjects = new Dictionary<LocationModels.CosObject, int>();
			// The set must be created here, before Accept, because Visit(CosObject) reads it
			// during the walk. It is also rebuilt for every document.
			content.GetDocument().GetParser().GetTrailer().Root.Accept(this);
		}
		public override bool IsApplicable()
		{
			return true;
		}
		public override string GetTestId()
		{
			return Localization.StringResources.GetString(111958);
		}
		public override string GetCaption()
		{
			return Assets.Matterhorn.Properties.Resources.CheckCaptionFSDictsContainsFAndUF;
		}
		public void Visit(PdfArrays.PdfArray array)
		{
			IEnumerator<PdfCore.IElement> enumerator = array.GetItems();
			while (enumerator.MoveNext())
			{
				// Null array items are skipped rather than dispatched.
				if (enumerator.Current != null)
				{
					enumerator.Current.Accept(this);
				}
			}
		}
		public void Visit(Annotations2.PdfBoolean value)
		{
		}
		public void Visit(PdfDictionaries.PdfDictionary dictionary)
		{
			PdfNameObjects.DictEntry entry = dictionary.GetName(PdfKeys.KeyNames.Type);
			if (entry != null && entry.Symbol == PdfKeys.KeyNames.Filespec)
			{
				PdfCore.IElement value = dictionary.Get(PdfKeys.KeyNames.F);
				PdfCore.IElement value2 = dictionary.Get(PdfKeys.KeyNames.UF);
				// Only the presence of each key is tested; the type or content of the values is
				// not checked.
				if (value == null || value2 == null)
				{
					ReportFailure(new CaptionedMessages.CaptionedMessage(IssueSeverity.Error, Assets.Matterhorn.Properties.Resources.CheckFailFSDictsContainsFAndUF));
				}
				else
				{
					ReportPass();
				}
			}
			// Children are walked after the check, so Filespec dictionaries nested inside a
			// Filespec are reached too.
			PdfKeys.KeyNames[] array = dictionary.GetKeys();
			foreach (PdfKeys.KeyNames key in array)
			{
				dictionary.GetRaw(key).Accept(this);
			}
		}
		public void Visit(IStream stream)
		{
		}
		public void Visit(LocationModels.CosObject reference)
		{
			// The reference is marked before it is resolved, so a chain that leads back to it
			// stops here instead of recursing forever.
			if (!visitedObjects.ContainsKey(reference))
			{
				visitedObjects.Add(reference, 0);
				reference.Resolve().Accept(this);
			}
		}
		public void Visit(PdfNumbers.IMarkup markup)
		{
		}
		public void Visit(ByteString value)
		{
		}
		public void Visit(PdfNameObjects.DictEntry name)
		{
		}
		public void Visit(Content.PdfNull value)
		{
		}
		public void Visit(IFormField field)
		{
		}
		public void Visit(Figures.PdfStream stream)
		{
		}
	}
}
