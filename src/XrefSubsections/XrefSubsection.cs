/*
 * Contiguous run of entries for consecutive object numbers starting at firstObject, in the order
 * they were added. Subsections link through Next into a chain. FindObject tries this run and
 * passes the lookup to Next when the number is outside the run or the generation differs. It
 * returns null at the end of the chain.
 */
using System.Collections.Generic;
using EntryBases;
using Runtime;
using Tree.Core;

namespace XrefSubsections
{
    internal class XrefSubsection
    {
        private readonly List<EntryBase> _entries;
        private uint _firstObject;
        private XrefSubsection _next;

        public XrefSubsection(uint firstObject)
        {
            StartupController.Initialize();
            SetFirstObject(firstObject);
            _entries = new List<EntryBase>();
        }

        [System.Runtime.CompilerServices.SpecialName]  // Property Get
        public uint GetFirstObject() => _firstObject;

        [System.Runtime.CompilerServices.SpecialName]  // Property Let
        private void SetFirstObject(uint firstObject) { _firstObject = firstObject; }

        public XrefSubsection Next
        {
            get => _next;
            set => _next = value;
        }

        /// <summary>
        /// Entry k added here stands for object firstObject + k, so entries must be added in
        /// object-number order.
        /// </summary>
        public void AddEntry(EntryBase entry)
        {
            _entries.Add(entry);
        }

        public TreeNode FindObject(uint objectNumber, uint generation)
        {
            // The sum is taken as long so a first object near uint.MaxValue does not wrap around.
            // With first 10 and three entries, objects 10 to 12 match and object 11 uses index 1.
            if (objectNumber >= GetFirstObject() && objectNumber < (long)GetFirstObject() + _entries.Count)
            {
                var entry = _entries[(int)(objectNumber - GetFirstObject())];
                // A generation mismatch does not end the search; control falls through to the next
                // subsection.
                if (entry.GetGeneration() == generation)
                {
                    return entry.GetObject();
                }
            }

            return Next?.FindObject(objectNumber, generation);
        }
    }
}
