/*
 * Walks the document's object graph breadth-first from its root, checking file specification
 * dictionaries for both F and UF entries. Each round expands arrays and dictionaries into their
 * children and follows indirect references, collecting the results into the next level's list
 * until a round yields nothing. Only references are remembered, so each referenced object is
 * visited once and cycles end. Dictionaries embedded directly in another object are reached
 * through that object, and node kinds other than these three are dropped.
 */
using System.Collections.Generic;
using FENREZA.Matterhorn.Properties;
using App.Caching2;
using PdfReferences;

namespace FsDictsFieldCheck
{
    class FsDictsFieldRule : CheckVisitors.PdfCheckBase
    {
        public override void OnDocumentStart()
        {
            List<Tree.Core.TreeNode> listToExplore = new List<Tree.Core.TreeNode>() { (Tree.Core.TreeNode)CurrentDocument.GetCatalog().GetPageRoot().GetDocument().Root };
            // Guards against revisiting shared or cyclic objects; a reference already in the set
            // adds nothing to the next level.
            HashSet<ObjectReference> setExplored = new HashSet<ObjectReference>();

            while (listToExplore.Count > 0)
            {
                List<Tree.Core.TreeNode> nextList = new List<Tree.Core.TreeNode>();
                foreach (var cur in listToExplore)
                {
                    NodeModel.SequenceNode arr = cur as NodeModel.SequenceNode;
                    if (arr != null)
                    {
                        nextList.AddRange(ExploreArray(arr));
                    }
                    else
                    {

                        ObjectTree.TreeNode dictionary = cur as ObjectTree.TreeNode;

                        if (dictionary != null)
                        {
                            nextList.AddRange(ExxploreDictionary(dictionary));
                        } 
                        else
                        {
                            ObjectReference indRef = cur as ObjectReference;
                            if (indRef != null )
                            {
                                if (setExplored.Add(indRef))
                                {
                                    nextList.Add(indRef.GetTarget());
                                }
                            } 

                        }

                    }

                }
                listToExplore = nextList;
            }
        }

        /// <summary>
        /// Yields every non-null raw entry of the array, so references inside it are queued
        /// unresolved and deduplicated later.
        /// </summary>
        private IEnumerable<Tree.Core.TreeNode> ExploreArray(NodeModel.SequenceNode a)
        {
            var enumerator = a.GetRawEnumerator();
            while (enumerator.MoveNext())
            {
                var cur = enumerator.Current;
                if (cur != null)
                    yield return cur;
            }
        }


        /// <summary>
        /// This is an iterator, so the F/UF test runs only when AddRange enumerates it during the
        /// walk, not at the call itself.
        /// </summary>
        private IEnumerable<Tree.Core.TreeNode> ExxploreDictionary(ObjectTree.TreeNode dictionary)
        {
            var type = dictionary.GetName(CacheKey.Type);
            // A dictionary is tested only when its Type is Filespec and it has the key built from
            // string resource 64280; each such dictionary adds one pass or one failure.
            if (type != null && type.Symbol == CacheKey.Filespec && dictionary.GetChild(CacheKey.FromName(ResourceKeyProvider.StringLookup.GetMessage(64280))) != null)
            {
                var f = dictionary.GetChild(CacheKey.F);
                var uf = dictionary.GetChild(CacheKey.UF);
                if (f == null || uf == null)
                {
                    // The failure is recorded with -1 and null arguments rather than any element
                    // or object.
                    AddFailure(Resources.CheckFailFSDictsContainsFAndUF, -1, null, null);
                }
                else
                {
                    IncrementPassed();
                }
            }

            // All values are queued whether or not the dictionary was a file specification, so
            // nested file specifications are still found.
            foreach (var key in dictionary.GetKeys())
            {
                yield return dictionary.GetRequiredChild(key);
            }
        }

        public override string Id => BaseId + "-1";

        public override string Caption => Resources.CheckCaptionFSDictsContainsFAndUF;

        public override uint UAWeight => 1;
    }
}
