/*
 * Ordered, indexed collection of structure kids with a parent holder and a ChildrenChanged event.
 * Kids can be found by position, by MCID or through a marked-content reference, and searched from
 * a start index. They can be inserted, removed one at a time or all together, and walked
 * depth-first in pre-order.
 */
using Document.Events;
using StructureKids;
using Document.Holders;
using System;
using System.Collections;
using System.Collections.Generic;
using MarkedContentRefs;
using DepthFirstEnumeration;
using PdfPageTree;

namespace StructureKidCollections
{
	internal interface IKidCollection : IEnumerable<StructureKid>, IEnumerable
	{
		event KidsChangedHandler ChildrenChanged;

		IDocumentHolder Parent { get; }

		int Count { get; }

		bool IsChildrenChangedRegistered(Delegate fnEvent);

		StructureKid this[int index] { get; }

		int IndexOf(StructureKid kid);

		int IndexOf(StructureKid kid, int startIndex);

		bool Contains(StructureKid kid);

		void Add(StructureKid kid);

		StructureKid GetKidByMCID(int mcid);

		void Insert(int index, StructureKid kid);

		void RemoveKidAt(int index);

		void RemoveKid(StructureKid kid);

		void DeleteKids();

		MarkedContentRef GetMCID(PdfPage content, int contentKey);

		bool HasMarkedContentReferences();

		DepthFirstEnumerator GetDepthFirstPreOrderEnumerator();
	}
}
