/*
 * Keeps content operations in the order they are added and exposes them only for enumeration,
 * appending each one at the tail of a linked list.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Items {
    internal class ItemList : IEnumerable<PdfContentOperations.ContentOperation> {
        private readonly LinkedList<PdfContentOperations.ContentOperation> items;

        public ItemList() {
            items = new LinkedList<PdfContentOperations.ContentOperation>();
        }

        public void Add(PdfContentOperations.ContentOperation operation) => items.AddLast(operation);

        public IEnumerator<PdfContentOperations.ContentOperation> GetEnumerator() => items.GetEnumerator();

        /// <summary>
        /// Forwards to the generic enumerator, so both views yield the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
