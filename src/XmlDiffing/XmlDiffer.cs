/*
 * Compares an expected XML tree against an actual one and gathers every mismatch found into a
 * DifferenceCollector. Five delegate fields hold the comparer for each level: document, node list,
 * attribute collection, node and attribute. The public Compare methods call through these fields,
 * and the Core implementations recurse through those public methods, so a replaced delegate is
 * used at every depth of the walk. Each Core method handles nulls first, then checks names,
 * attributes and children or values. It reports a mismatch as a character-level diff rendered by
 * SequenceDiffer and SequenceTextExtensions. Node lists are paired by position and attribute
 * collections by sorted name, and an enabled ToggleState normalises text before values are
 * compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using App.Changes;
using App.Differences;
using App.Toggles;
using SequenceComparison;
using TextFormatting;


namespace XmlDiffing
{
    /// <summary>
    /// Holds one replaceable comparer per XML level, and all comparers share the same ToggleState
    /// so that normalisation applies uniformly through a recursive comparison.
    /// </summary>
    class XmlDiffer
    {
        /// <summary>
        /// The fields are assigned in the constructor, and both the setters and SetComparerForKind
        /// refuse or replace values, so none of them is ever null when a Compare method invokes it.
        /// </summary>
        private Func<XmlDocument, XmlDocument, ToggleState, DifferenceCollector> _documentComparer;
        private Func<XmlNodeList, XmlNodeList, ToggleState, DifferenceCollector> _nodeListComparer;
        private Func<XmlAttributeCollection, XmlAttributeCollection, ToggleState, DifferenceCollector> _attributeCollectionComparer;
        private Func<XmlNode, XmlNode, ToggleState, DifferenceCollector> _nodeComparer;
        private Func<XmlAttribute, XmlAttribute, ToggleState, DifferenceCollector> _attributeComparer;

        /// <summary>
        /// Wires every level to its built-in Core implementation, which gives the same state that
        /// ResetAllComparers produces.
        /// </summary>
        public XmlDiffer()
        {
            _documentComparer = CompareDocumentsCore;
            _nodeListComparer = CompareNodeListsCore;
            _attributeCollectionComparer = CompareAttributeCollectionsCore;
            _nodeComparer = CompareNodesCore;
            _attributeComparer = CompareAttributesCore;
        }

        /// <summary>
        /// A null options argument is passed through unchanged, and the Core methods then skip text
        /// normalisation.
        /// </summary>
        public DifferenceCollector CompareDocuments(XmlDocument expectedDocument, XmlDocument actualDocument, ToggleState options = null)
        {
            return _documentComparer(expectedDocument, actualDocument, options);
        }

        public DifferenceCollector CompareNodeLists(XmlNodeList expectedNodes, XmlNodeList actualNodes, ToggleState options = null)
        {
            return _nodeListComparer(expectedNodes, actualNodes, options);
        }

        public DifferenceCollector CompareAttributeCollections(XmlAttributeCollection expectedNodes, XmlAttributeCollection actualNodes, ToggleState options = null)
        {
            return _attributeCollectionComparer(expectedNodes, actualNodes, options);
        }

        public DifferenceCollector CompareNodes(XmlNode expectedNode, XmlNode actualNode, ToggleState options = null)
        {
            return _nodeComparer(expectedNode, actualNode, options);
        }

        public DifferenceCollector CompareAttributes(XmlAttribute expectedAttribute, XmlAttribute actualAttribute, ToggleState options = null)
        {
            return _attributeComparer(expectedAttribute, actualAttribute, options);
        }

        /// <summary>
        /// Restores the built-in comparer for a single level. Enum values not listed in the switch
        /// are silently ignored.
        /// </summary>
        public void SetComparerForKind(NodeKind type)
        {
            switch (type)
            {
                case NodeKind.Document:
                    _documentComparer = CompareDocumentsCore;
                    break;
                case NodeKind.NodeList:
                    _nodeListComparer = CompareNodeListsCore;
                    break;
                case NodeKind.AttributeCollection:
                    _attributeCollectionComparer = CompareAttributeCollectionsCore;
                    break;
                case NodeKind.Attribut:
                    _attributeComparer = CompareAttributesCore;
                    break;
                case NodeKind.Node:
                    _nodeComparer = CompareNodesCore;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enumerates every NodeKind value and restores each built-in comparer, undoing all custom
        /// delegates installed with the setters below.
        /// </summary>
        public void ResetAllComparers()
        {
            foreach (NodeKind type in Enum.GetValues(typeof(NodeKind)))
            {
                SetComparerForKind(type);
            }
        }

        #region Setters

        /// <summary>
        /// Installing a custom delegate here affects nested comparisons too, because the Core
        /// methods call the public Compare methods rather than each other directly.
        /// </summary>
        public void SetDocumentComparer(Func<XmlDocument, XmlDocument, ToggleState, DifferenceCollector> documentComparer)
        {
            _documentComparer = documentComparer ?? throw new ArgumentNullException(nameof(documentComparer));
        }

        public void SetNodeListComparer(Func<XmlNodeList, XmlNodeList, ToggleState, DifferenceCollector> nodeListComparer)
        {
            _nodeListComparer = nodeListComparer ?? throw new ArgumentNullException(nameof(nodeListComparer));
        }

        public void SetAttributeCollectionComparer(Func<XmlAttributeCollection, XmlAttributeCollection, ToggleState, DifferenceCollector> attributeCollectionComparer)
        {
            _attributeCollectionComparer = attributeCollectionComparer ?? throw new ArgumentNullException(nameof(attributeCollectionComparer));
        }

        public void SetNodeComparer(Func<XmlNode, XmlNode, ToggleState, DifferenceCollector> nodeComparer)
        {
            _nodeComparer = nodeComparer ?? throw new ArgumentNullException(nameof(nodeComparer));
        }

        public void SetAttributeComparer(Func<XmlAttribute, XmlAttribute, ToggleState, DifferenceCollector> attributeComparer)
        {
            _attributeComparer = attributeComparer ?? throw new ArgumentNullException(nameof(attributeComparer));
        }


        #endregion

        #region Implementations

        /// <summary>
        /// The three outputs form a small protocol. Both inputs null gives hasError=true and
        /// areValid=true, and callers then return an empty result. Exactly one null gives
        /// hasError=true and areValid=false, and callers record errorMessage as a difference. Both
        /// non-null gives hasError=false, and callers go on to the real comparison.
        /// </summary>
        private static void ValidateComparisonPrerequisites(NodeKind type, object expected, object actual, out bool areValid, out string errorMessage, out bool hasError)
        {
            errorMessage = null;
            hasError = false;

            // Check for null objects
            areValid = false;
            if (expected == null && actual == null)
            {
                areValid = true;
                // This message is built but never recorded, since every caller checks areValid and
                // adds a difference only when it is false.
                errorMessage = $"{type} types do not match: expected is null and actual is null.";
                hasError = true;
                return;
            }

            if (expected != null && actual == null)
            {
                errorMessage = $"{type} types do not match: actual is null.";
                hasError = true;
                return;
                
            }

            if (expected == null && actual != null)
            {
                errorMessage = $"{type} types do not match: expected is null.";
                hasError = true;
                return;
            }
        }

        /// <summary>
        /// Checks run in order for the document name, the document's attribute collection and then
        /// its child node list. The differences from each step are appended to one result, so
        /// several can be reported together.
        /// </summary>
        private DifferenceCollector CompareDocumentsCore(XmlDocument expected, XmlDocument actual, ToggleState options)
        {
            DifferenceCollector result = new DifferenceCollector();

            // After this guard both arguments are non-null, which the Name and ChildNodes accesses
            // below depend on.
            ValidateComparisonPrerequisites(NodeKind.Document, expected, actual, out bool preVal, out string error, out bool hasError);
            if (hasError)
            {
                if (!preVal)
                {
                    result.AddDifference(NodeKind.Document, expected, actual, error);
                }
                return result;
            }

            // Compare document names
            string expectedName = expected.Name ?? "";
            string actualName = actual.Name ?? "";

            if (!string.Equals(expectedName, actualName, StringComparison.Ordinal))
            {
                result.AddDifference(NodeKind.Document, expected, actual, "Differences in the document names: '" + SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(expectedName, actualName)) + "'");
            }

            // Compare document attributes
            DifferenceCollector attributeDifferences = CompareAttributeCollections(expected.Attributes, actual.Attributes, options);
            // XmlNode.Attributes is null for non-element nodes such as a document. Both sides are
            // then null, the both-null path applies, and nothing is added.
            if (attributeDifferences.HasDifferences())
            {
                result.AddDifferences(attributeDifferences.Differences);
            }

            // Compare document node lists
            DifferenceCollector nodeListDifferences = CompareNodeLists(expected.ChildNodes, actual.ChildNodes, options);
            if (nodeListDifferences.HasDifferences())
            {
                result.AddDifferences(nodeListDifferences.Differences);
            }

            return result;
        }

        /// <summary>
        /// Compares two child lists. A length mismatch is reported as one diff of textual
        /// summaries, while equal lengths lead to a node-by-node comparison by index.
        /// </summary>
        private DifferenceCollector CompareNodeListsCore(XmlNodeList expected, XmlNodeList actual, ToggleState options)
        {
            DifferenceCollector result = new DifferenceCollector();

            ValidateComparisonPrerequisites(NodeKind.NodeList, expected, actual, out bool preVal, out string error, out bool hasError);
            if (hasError)
            {
                if (!preVal)
                {
                    result.AddDifference(NodeKind.NodeList, expected, actual, error);
                }
                return result;
            }

            // First compare lengths
            if (expected.Count != actual.Count)
            {
                // Each list is turned into a readable summary so the diff shows which child names
                // differ. For example, expected children a,b against actual child a produce
                // summaries ending in "{a}{b}" and "{a}", and the diff highlights the extra "{b}".
                string text1 = DescribeNodeList(expected);
                string text2 = DescribeNodeList(actual);

                result.AddDifference(NodeKind.NodeList, expected, actual, SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(text1, text2)));
                // The early return means that no per-node differences are reported once the counts
                // disagree.
                return result;
            }


            // The counts were verified equal above, so indexing actual[i] stays in range. Nodes
            // are paired purely by position, so one inserted child shifts every later pairing.
            for (int i = 0; i < expected.Count; i++)
            {
                XmlNode expectedNode = expected[i];
                XmlNode actualNode = actual[i];

                DifferenceCollector nodeDifferences = CompareNodes(expectedNode, actualNode, options);
                if (nodeDifferences.HasDifferences())
                {
                    result.AddDifferences(nodeDifferences.Differences);
                }
            }

            return result;
        }

        /// <summary>
        /// Compares attribute sets independently of document order. It reports a count mismatch as
        /// a diff of sorted summaries, and otherwise pairs attributes by their sorted names.
        /// </summary>
        private DifferenceCollector CompareAttributeCollectionsCore(XmlAttributeCollection expected, XmlAttributeCollection actual, ToggleState options)
        {
            DifferenceCollector result = new DifferenceCollector();

            ValidateComparisonPrerequisites(NodeKind.AttributeCollection, expected, actual, out bool preVal, out string error, out bool hasError);
            if (hasError)
            {
                if (!preVal)
                {
                    result.AddDifference(NodeKind.AttributeCollection, expected, actual, error);
                }
                return result;
            }



            // First compare lengths
            if (expected.Count != actual.Count)
            {
                string text1 = DescribeAttributes(expected);
                string text2 = DescribeAttributes(actual);

                result.AddDifference(NodeKind.AttributeCollection, expected, actual, SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(text1, text2)));
                return result;
            }


            // Both lists are sorted with the default string ordering on Name, so attributes
            // written in different orders still line up. With equal counts but different names,
            // pairing follows sorted position. For example, expected a,b against actual b,c
            // compares a with b and b with c.
            var attrList1 = expected.OfType<XmlAttribute>().OrderBy(a => a.Name).ToList();
            var attrList2 = actual.OfType<XmlAttribute>().OrderBy(a => a.Name).ToList();

            // The two lists have the same length because the Count check above returned early
            // otherwise.
            for (int i = 0; i < attrList1.Count; i++)
            {
                var attr1 = attrList1[i];
                var attr2 = attrList2[i];

                DifferenceCollector attributeDifferences = CompareAttributes(attr1,attr2, options);
                if (attributeDifferences.HasDifferences())
                {
                    result.AddDifferences(attributeDifferences.Differences);
                }
            }
            return result;
        }


        /// <summary>
        /// Compares two nodes by name and attributes, and then either recurses into the children or
        /// compares the text content directly.
        /// </summary>
        private DifferenceCollector CompareNodesCore(XmlNode expected, XmlNode actual, ToggleState options)
        {
            DifferenceCollector result = new DifferenceCollector();
            ValidateComparisonPrerequisites(NodeKind.Node, expected, actual, out bool preVal,out string error, out bool hasError);
            if (hasError)
            {
                if (!preVal)
                {
                    result.AddDifference(NodeKind.Node, expected, actual, error);
                }
                return result;
            }

            // Compare node names
            string expectedName = expected.Name ?? "";
            string actualName = actual.Name ?? "";

            if (!string.Equals(expectedName, actualName, StringComparison.Ordinal))
            {
                result.AddDifference(NodeKind.Node, expected, actual, "Different node names: '" + SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(expectedName, actualName)) + "'");
            }

            // Compare attributes
            DifferenceCollector attributeDifferences = CompareAttributeCollections(expected.Attributes, actual.Attributes, options);
            if (attributeDifferences.HasDifferences())
            {
                result.AddDifferences(attributeDifferences.Differences);
            }

            // Compare child nodes if either node has structural children
            if (HasStructuralChildren(expected) || HasStructuralChildren(actual))
            {
                var nodeDifferences = CompareNodeLists(expected.ChildNodes, actual.ChildNodes, options);
                if (nodeDifferences.HasDifferences())
                {
                    result.AddDifferences(nodeDifferences.Differences);
                }
            }
            else 
            {
                // Nodes without a Value, such as elements, fall back to their inner text. Enabled
                // normalisation is called on the resulting text.
                string valueE = expected.Value ?? expected.InnerText;
                // For example, <a>x</a> against <a>y</a> has only a text child, so it reaches this
                // branch. Value is null for elements, so InnerText "x" and "y" are compared. The
                // result is one diff, with no separate comparison of the #text child.
                string valueA = actual.Value ?? actual.InnerText;
                // Normalisation is applied to both sides or to neither, so the ordinal comparison
                // below always sees text treated the same way.
                if (options != null && options.GetEnabled())
                    {
                    valueE = valueE.NormalizeText();
                    valueA = valueA.NormalizeText(); 
                    }
                bool valueEquals = string.Equals(valueE, valueA, StringComparison.Ordinal);

                if (!valueEquals)
                {
                    result.AddDifference(NodeKind.Node, expected, actual, SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(valueE, valueA)));
                }
            }

            return result;
        }

        /// <summary>
        /// Name and value are checked independently, so a single attribute pair can contribute two
        /// differences.
        /// </summary>
        private DifferenceCollector CompareAttributesCore(XmlAttribute expected, XmlAttribute actual, ToggleState options)
        {
            DifferenceCollector result = new DifferenceCollector();

            ValidateComparisonPrerequisites(NodeKind.Attribut, expected, actual, out bool preVal, out string error, out bool hasError); 
            if (hasError)
            {
                if (!preVal)
                {
                    result.AddDifference(NodeKind.Attribut, expected, actual, error);
                }
                return result;
            }

            // Compare names
            string expectedName = expected.Name ?? "";
            string actualName = actual.Name ?? "";

            if (!string.Equals(expectedName, actualName, StringComparison.Ordinal))
            {
                // The rendered name diff comes first in this message and the explanation is
                // appended after it, which is the reverse of the layout used for the document and
                // node name messages.
                result.AddDifference(NodeKind.Attribut, expected, actual, SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(expectedName, actualName)) + " - differences in the attribute names");
            }

            // Compare values
            string expectedValue = expected.Value ?? "";
            string actualValue = actual.Value ?? "";
            if(options != null && options.GetEnabled())
            {
                expectedValue= expectedValue.NormalizeText();
                actualValue = actualValue.NormalizeText(); 
            }

            bool isValueEqual = string.Equals(expectedValue, actualValue, StringComparison.Ordinal);
            if (!isValueEqual)
            {
                // The expected attribute's name prefixes the message so that a value diff can be
                // traced back to its attribute even when the names differ.
                result.AddDifference(NodeKind.Attribut, expected, actual, expectedName + ": differences in the attribute value '" + SequenceTextExtensions.RenderDiff<char>(SequenceDiffer.Diff<char>(expectedValue, actualValue)) + "'");
            }

            return result;
        }

        /// <summary>
        /// Reads a non-public instance field named "parent" by reflection to recover the node
        /// owning the list. It returns null when the list is null, the field is not found, or the
        /// stored value is not an XmlNode.
        /// </summary>
        private static XmlNode GetXmlNodeFromNodeList(XmlNodeList nodes) 
        {
            if (nodes == null)
            {
                return null;
            }

            // GetField returns null when no such field exists on the runtime type, and the
            // null-conditional call below then yields null instead of throwing.
            FieldInfo parentInfo = nodes.GetType().GetField("parent", BindingFlags.NonPublic | BindingFlags.Instance);
            object parent = parentInfo?.GetValue(nodes);

            return (parent as XmlNode);
        }

        /// <summary>
        /// Applies the same reflection lookup as for node lists, here used to name the owner of an
        /// attribute collection in DescribeAttributes.
        /// </summary>
        private static XmlNode GetXmlNodeFromAttributeCollection(XmlAttributeCollection nodes)
        {
            if (nodes == null)
            {
                return null;
            }

            FieldInfo parentInfo = nodes.GetType().GetField("parent", BindingFlags.NonPublic | BindingFlags.Instance);
            object parent = parentInfo?.GetValue(nodes);

            return (parent as XmlNode);
        }


        /// <summary>
        /// Element, attribute and document nodes are treated as structure, and every other node
        /// type, such as text, CDATA or comments, counts as content.
        /// </summary>
        private static bool IsValidXmlNodeType(XmlNode node)
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Element:
                case XmlNodeType.Attribute:
                case XmlNodeType.Document:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Looks only one level deep, at the direct children, and returns false for a node that has
        /// no children at all.
        /// </summary>
        private static bool HasStructuralChildren(XmlNode node)
        {
            return node.ChildNodes.OfType<XmlNode>().Any(childNode => IsValidXmlNodeType(childNode));
        }
        #endregion

        #region Helper
        /// <summary>
        /// Produces a one-line summary of a list for diff messages. For example, a list owned by
        /// root holding an element a and a text node renders as "NodeList (from node='root') with
        /// {a}{#text} (end of node='root')". It returns null for a null list.
        /// </summary>
        public static string DescribeNodeList(XmlNodeList nodes)
        {
            if (nodes == null)
            {
                return null; 
            }

            XmlNode parentNode = GetXmlNodeFromNodeList(nodes);
            // "self-defined node" stands in whenever the owning node cannot be recovered through
            // reflection.
            string parentName = parentNode?.Name ?? "self-defined node";

            List<string> nodeList = nodes.OfType<XmlNode>().Select(node => "{" + node.Name + "}").ToList();

            StringBuilder sb = new StringBuilder();
            sb.Append($"NodeList (from node='{parentName}') with ");
            sb.Append(string.Join("", nodeList));
            sb.Append($" (end of node='{parentName}')");
            return sb.ToString();
        }

        /// <summary>
        /// Produces a summary with the attributes sorted by name. For example, x with b="2" a="1"
        /// renders as "AttributeCollection (from node='x') with attributes [a={1}, b={2}]" when the
        /// parent resolves to x. It returns null for a null collection.
        /// </summary>
        public static string DescribeAttributes(XmlAttributeCollection nodes)
        {
            if (nodes == null)
            {
                return null;
            }

            XmlNode parentNode = GetXmlNodeFromAttributeCollection(nodes);
            string parentName = parentNode?.Name ?? "self-defined node";

            // Sorting matches the pairing order used in CompareAttributeCollectionsCore, so
            // summaries of equal sets in different document order come out identical.
            List<string> nodeList = nodes.OfType<XmlAttribute>()
                                            .OrderBy(a => a.Name)
                                            .Select(a => a.Name + "={" + a.Value + "}")
                                            .ToList();

            StringBuilder sb = new StringBuilder();
            sb.Append($"AttributeCollection (from node='{parentName}') with attributes ");
            sb.Append($"[{string.Join(", ", nodeList)}]");

            return sb.ToString();
        }


             
        #endregion
    }
}
