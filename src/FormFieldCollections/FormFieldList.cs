/*
 * Presents the form-field children of a KidCollection as a list of FormField wrappers, attaching
 * itself to the collection's tag so repeated GetOrCreate calls on one collection share one list.
 * The wrappers are built once in the constructor and entries that are not ITreeNode are skipped.
 * Count and indexes can therefore differ from SourceNodes, and later changes to the collection are
 * not reflected.
 */
using System;
using System.Collections.Generic;
using FormFields;
using KidCollections;
using Document.Tree;
using DocumentAccess;

namespace FormFieldCollections
{
    internal class FormFieldList
    {
        public static FormFieldList GetOrCreate(KidCollection kids, IDocumentAccess document)
        {
            if (kids.GetTag() == null)
            {
                kids.SetTag(new FormFieldList(kids, document));
            }

            return (FormFieldList)kids.GetTag();
        }

        public static FormFieldList Create(IDocumentAccess document)
        {
            // Starts from a fresh empty collection, so the result holds no fields.
            return GetOrCreate(KidCollection.CreateEmpty(), document);
        }

        private FormFieldList(KidCollection kids, IDocumentAccess document)
        {
            sourceNodes = kids;
            this.document = document;
            fields = new List<FormField>();

            for (int i = 0; i < SourceNodes.Count; i++)
            {
                if (SourceNodes[i] is ITreeNode)
                {
                    fields.Add(FormField.GetOrCreate((ITreeNode)SourceNodes[i], this.document));
                }
            }
        }

        public int Count
        {
            get
            {
                return fields.Count;
            }
        }

        /// <summary>
        /// Returns -1 when absent; FormField.GetOrCreate keeps one wrapper per node, so a wrapper
        /// fetched again for the same node is found.
        /// </summary>
        public int IndexOf(FormField field)
        {
            return fields.IndexOf(field);
        }

        public FormField this[int index]
        {
            get
            {
                return fields[index];
            }
        }

        public KidCollection SourceNodes
        {
            get
            {
                return sourceNodes;
            }
        }

        private readonly IDocumentAccess document;
        private readonly KidCollection sourceNodes;
        private readonly List<FormField> fields;
    }
}
