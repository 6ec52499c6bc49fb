/*
 * Enumerable, disposable page collection that raises PageChanged; Add and Remove take a concrete
 * PageWrapper, while enumeration and indexing yield IPageWrapper.
 */
using PageEvents;
using PageWrappers;
using System;
using System.Collections;
using System.Collections.Generic;
using App.Pages;

namespace PageCollections
{
	internal interface IPageCollection : IEnumerable<IPageWrapper>, IEnumerable, IDisposable
	{
		event PageEventHandler PageChanged;

		int Count { get; }

		void Add(PageWrapper page);

		void Remove(PageWrapper page);

		IPageWrapper this[int pageNumber] { get; }
	}
}
