/*
 * Compares two XML trees and gathers their differences in a ComparisonResult, with one comparer
 * for each kind: document, node list, attribute collection, node and attribute. Each comparer sits
 * in a replaceable delegate field. The defaults descend through the public Compare methods, so a
 * comparer swapped in for one kind is also used below any other kind. A document or node is
 * compared by name, then by attributes, then by children or inner text. A count mismatch in a list
 * ends that branch with a single difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using gf0uOCwTEcqfmqWWfH0;
using pLomqavHpCYdmoXhf0yg;
using sNsox8wd4yIRbNhKcVJ;
using WVqiWKwuQLhafcVIPkV;

namespace XmlComparison
{
	internal class XmlComparer
	{
		/// <summary>
		/// The five slots each start as the matching *Default method. Set*Comparer replaces one
		/// slot, and SetComparerForKind or ResetAllComparers puts the defaults back.
		/// </summary>
		private Func<XmlDocument, XmlDocument, ComparisonOptions, ComparisonResult> documentComparer;
		private Func<XmlNodeList, XmlNodeList, ComparisonOptions, ComparisonResult> nodeListComparer;
		private Func<XmlAttributeCollection, XmlAttributeCollection, ComparisonOptions, ComparisonResult> attributeCollectionComparer;
		private Func<XmlNode, XmlNode, ComparisonOptions, ComparisonResult> nodeComparer;
		private Func<XmlAttribute, XmlAttribute, ComparisonOptions, ComparisonResult> attributeComparer;

		public XmlComparer()
		{
			documentComparer = CompareDocumentsDefault;
			nodeListComparer = CompareNodeListsDefault;
			attributeCollectionComparer = CompareAttributeCollectionsDefault;
			nodeComparer = CompareNodesDefault;
			attributeComparer = CompareAttributesDefault;
		}
		/// <summary>
		/// Every public Compare method only forwards to its current slot, so callers and the
		/// default recursion both see a replaced comparer. The options argument may be null; the
		/// defaults then do no trimming.
		/// </summary>
		public ComparisonResult CompareDocuments(XmlDocument left, XmlDocument right, ComparisonOptions options = null)
		{
			return documentComparer(left, right, options);
		}
		public ComparisonResult CompareNodeLists(XmlNodeList left, XmlNodeList right, ComparisonOptions options = null)
		{
			return nodeListComparer(left, right, options);
		}
		public ComparisonResult CompareAttributeCollections(XmlAttributeCollection left, XmlAttributeCollection right, ComparisonOptions options = null)
		{
			return attributeCollectionComparer(left, right, options);
		}
		public ComparisonResult CompareNodes(XmlNode left, XmlNode right, ComparisonOptions options = null)
		{
			return nodeComparer(left, right, options);
		}
		public ComparisonResult CompareAttributes(XmlAttribute left, XmlAttribute right, ComparisonOptions options = null)
		{
			return attributeComparer(left, right, options);
		}
		/// <summary>
		/// Restores the default for one kind only; the other slots keep any replacement. A NodeKind
		/// value outside these five cases reaches default and changes nothing.
		/// </summary>
		public void SetComparerForKind(NodeKind kind)
		{
			switch (kind)
			{
				case NodeKind.Document:
					documentComparer = CompareDocumentsDefault;
					break;
				case NodeKind.NodeList:
					nodeListComparer = CompareNodeListsDefault;
					break;
				case NodeKind.AttributeCollection:
					attributeCollectionComparer = CompareAttributeCollectionsDefault;
					break;
				case NodeKind.Attribut:
					attributeComparer = CompareAttributesDefault;
					break;
				case NodeKind.Node:
					nodeComparer = CompareNodesDefault;
					break;
				default:
					break;
			}
		}
		public void ResetAllComparers()
		{
			// Gets the NodeKind type from its handle and passes it to Enum.GetValues. It then
			// walks that array and calls SetComparerForKind with each value, so every listed kind
			// gets its default back.
			IEnumerator enumerator = HVMbXi1Zvmnfp1Y6TMkx.SEAvaTMRU0C(TrVlyI1ZjtEMND4UVC0Z.SEAvaTMRU0C(UHy1S511WwNEPcuItDZU.SEAvaTMRU0C(typeof(NodeKind).TypeHandle, UHy1S511WwNEPcuItDZU.lqu11z9QBjh), TrVlyI1ZjtEMND4UVC0Z.hly1Zc9pV3k), HVMbXi1Zvmnfp1Y6TMkx.wjp1Z10AX33);
			try
			{
				while (EnumerationHelper.SEAvaTMRU0C(enumerator, EnumerationHelper.N1y11S386Gr))
				{
					NodeKind kind = (NodeKind)RmvjL2vEy6oHmy3mZfZl.SEAvaTMRU0C(enumerator, RmvjL2vEy6oHmy3mZfZl.bNC1ZZenW2B);
					SetComparerForKind(kind);
				}
			}
			finally
			{
				// The enumerator is disposed here when it implements IDisposable, even if a reset
				// throws.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					EnumeratorDisposer.SEAvaTMRU0C(disposable, EnumeratorDisposer.Rm6116I8IbQ);
				}
			}
		}
		/// <summary>
		/// Each setter rejects null with ArgumentNullException, so no slot ever holds null and the
		/// Compare methods can call it without a check.
		/// </summary>
		public void SetDocumentComparer(Func<XmlDocument, XmlDocument, ComparisonOptions, ComparisonResult> canonicalizeXmlDocument)
		{
			documentComparer = canonicalizeXmlDocument ?? throw new ArgumentNullException(StringDecoder.hlPvHo85p95(624735226 ^ 624696062));
		}
		public void SetNodeListComparer(Func<XmlNodeList, XmlNodeList, ComparisonOptions, ComparisonResult> canonicalizeXmlNodeList)
		{
			nodeListComparer = canonicalizeXmlNodeList ?? throw new ArgumentNullException(StringDecoder.hlPvHo85p95(-557975138 ^ -558018406));
		}
		public void SetAttributeCollectionComparer(Func<XmlAttributeCollection, XmlAttributeCollection, ComparisonOptions, ComparisonResult> canonicalizeXmlAttributeCollection)
		{
			attributeCollectionComparer = canonicalizeXmlAttributeCollection ?? throw new ArgumentNullException(StringDecoder.hlPvHo85p95(255708738 ^ 255682374));
		}
		public void SetNodeComparer(Func<XmlNode, XmlNode, ComparisonOptions, ComparisonResult> canonicalizeXmlNode)
		{
			nodeComparer = canonicalizeXmlNode ?? throw new ArgumentNullException(StringDecoder.hlPvHo85p95(~-60676401 ^ 60649524));
		}
		public void SetAttributeComparer(Func<XmlAttribute, XmlAttribute, ComparisonOptions, ComparisonResult> canonicalizeXmlAttribute)
		{
			attributeComparer = canonicalizeXmlAttribute ?? throw new ArgumentNullException(StringDecoder.hlPvHo85p95(-557975138 ^ -558018406));
		}
		/// <summary>
		/// Sorts out the null cases. If both sides are null, shouldReturn and earlyReturn are set
		/// and the caller adds nothing. If exactly one side is null, only earlyReturn is set, with
		/// a reason built from the kind, and the caller records it. If both are non-null, the flags
		/// stay false and the comparison goes on. Example: a node against null gives earlyReturn
		/// true and shouldReturn false, so there is one difference and nothing deeper is compared.
		/// </summary>
		private static void CheckNulls(NodeKind type, object left, object right, out bool shouldReturn, out string shouldReturnReason, out bool earlyReturn)
		{
			shouldReturnReason = null;
			earlyReturn = false;
			shouldReturn = false;
			if (left == null && right == null)
			{
				shouldReturn = true;
				shouldReturnReason = d0gVdhvkFR7STR76ognL.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(-877426638 ^ -877453030), (object)type, (object)type, d0gVdhvkFR7STR76ognL.lbY119mjVdL);
				earlyReturn = true;
				return;
			}
			if (left != null && right == null)
			{
				shouldReturnReason = d0gVdhvkFR7STR76ognL.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(-1682613127 ^ -1682574049), (object)type, (object)type, d0gVdhvkFR7STR76ognL.lbY119mjVdL);
				earlyReturn = true;
				return;
			}
			if (left == null && right != null)
			{
				shouldReturnReason = d0gVdhvkFR7STR76ognL.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(1950612595 << 1 ^ -393785022), (object)type, (object)type, d0gVdhvkFR7STR76ognL.lbY119mjVdL);
				earlyReturn = true;
			}
		}
		private ComparisonResult CompareDocumentsDefault(XmlDocument left, XmlDocument right, ComparisonOptions options)
		{
			ComparisonResult result = new ComparisonResult();
			NodeKind kind = NodeKind.Document;
			CheckNulls(kind, left, right, out var shouldReturn, out var shouldReturnReason, out var earlyReturn);
			if (earlyReturn)
			{
				// Each default handles this the same way: it stops on any null, but adds the
				// reason only when just one side is null.
				if (!shouldReturn)
				{
					result.MvNwfIX63c(kind, left, right, shouldReturnReason);
				}
				return result;
			}
			// Names are compared through StringMatcher with StringComparison.Ordinal, and a null
			// name becomes an empty string. A name mismatch adds a difference but does not stop
			// the comparison, so attributes and children are still compared below it.
			string text = Text2.SEAvaTMRU0C(left, Text2.LSI1ZFNE8yK) ?? "";
			string text2 = Text2.SEAvaTMRU0C(right, Text2.LSI1ZFNE8yK) ?? "";
			if (!StringMatcher.SEAvaTMRU0C(text, text2, StringComparison.Ordinal, StringMatcher.Nv21Zx8hfpm))
			{
				result.MvNwfIX63c(kind, left, right, PdfMessageFormatter.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(-1490778133 ^ 1845061795 ^ -891425744), qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(text, text2)), StringDecoder.hlPvHo85p95(556136834 ^ 556093536), PdfMessageFormatter.OVF1ZhJdE4W));
			}
			// Attributes are compared before children. A child result is handed to ipxwbIqHRL only
			// when its qZEwXIiY6c returns true.
			ComparisonResult childResult = CompareAttributeCollections(Ky2PBf1ZY00nAgBnWgwF.SEAvaTMRU0C(left, Ky2PBf1ZY00nAgBnWgwF.vvy1ZtM5D6M), Ky2PBf1ZY00nAgBnWgwF.SEAvaTMRU0C(right, Ky2PBf1ZY00nAgBnWgwF.vvy1ZtM5D6M), options);
			if (childResult.qZEwXIiY6c())
			{
				result.ipxwbIqHRL(childResult.Differences);
			}
			childResult = CompareNodeLists(jkcQkl1ZsSn48VFc0obJ.SEAvaTMRU0C(left, jkcQkl1ZsSn48VFc0obJ.R0Q1ZOKkoDD), jkcQkl1ZsSn48VFc0obJ.SEAvaTMRU0C(right, jkcQkl1ZsSn48VFc0obJ.R0Q1ZOKkoDD), options);
			if (childResult.qZEwXIiY6c())
			{
				result.ipxwbIqHRL(childResult.Differences);
			}
			return result;
		}
		private ComparisonResult CompareNodeListsDefault(XmlNodeList left, XmlNodeList right, ComparisonOptions options)
		{
			ComparisonResult result = new ComparisonResult();
			NodeKind kind = NodeKind.NodeList;
			CheckNulls(kind, left, right, out var shouldReturn, out var shouldReturnReason, out var earlyReturn);
			if (earlyReturn)
			{
				if (!shouldReturn)
				{
					result.MvNwfIX63c(kind, left, right, shouldReturnReason);
				}
				return result;
			}
			// When the counts differ, one difference is built from both lists' descriptions and
			// the method returns at once. Example: 3 children against 2 gives a single difference,
			// with no comparison item by item.
			if (StreamByteReader.SEAvaTMRU0C(left, StreamByteReader.fYA1ZSepLIY) != StreamByteReader.SEAvaTMRU0C(right, StreamByteReader.fYA1ZSepLIY))
			{
				string left2 = BuildNodeListDescription(left);
				string right2 = BuildNodeListDescription(right);
				result.MvNwfIX63c(kind, left, right, qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(left2, right2)));
				return result;
			}
			// With equal counts, items are paired by index, so order matters: <a/><b/> against
			// <b/><a/> gives a name difference at both positions.
			for (int i = 0; i < StreamByteReader.SEAvaTMRU0C(left, StreamByteReader.fYA1ZSepLIY); i++)
			{
				XmlNode left2 = RnBu2L1Z6dFZHv2L98Iu.SEAvaTMRU0C(left, i, RnBu2L1Z6dFZHv2L98Iu.e8W1ZIeCaMl);
				XmlNode right2 = RnBu2L1Z6dFZHv2L98Iu.SEAvaTMRU0C(right, i, RnBu2L1Z6dFZHv2L98Iu.e8W1ZIeCaMl);
				ComparisonResult childResult = CompareNodes(left2, right2, options);
				if (childResult.qZEwXIiY6c())
				{
					result.ipxwbIqHRL(childResult.Differences);
				}
			}
			return result;
		}
		private ComparisonResult CompareAttributeCollectionsDefault(XmlAttributeCollection left, XmlAttributeCollection right, ComparisonOptions options)
		{
			ComparisonResult result = new ComparisonResult();
			NodeKind kind = NodeKind.AttributeCollection;
			CheckNulls(kind, left, right, out var shouldReturn, out var shouldReturnReason, out var earlyReturn);
			if (earlyReturn)
			{
				if (!shouldReturn)
				{
					result.MvNwfIX63c(kind, left, right, shouldReturnReason);
				}
				return result;
			}
			// The same count rule as for node lists, read through Cvp1Z9nrQJQ.
			if (StreamByteReader.SEAvaTMRU0C(left, StreamByteReader.Cvp1Z9nrQJQ) != StreamByteReader.SEAvaTMRU0C(right, StreamByteReader.Cvp1Z9nrQJQ))
			{
				string left2 = BuildAttributeCollectionDescription(left);
				string right2 = BuildAttributeCollectionDescription(right);
				result.MvNwfIX63c(kind, left, right, qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(left2, right2)));
				return result;
			}
			// Sorting both sides by name makes the attribute order irrelevant: x="1" y="2" against
			// y="2" x="1" pairs x with x and y with y. With equal counts but different names,
			// pairs follow the sorted position, e.g. {a, c} against {b, c} compares a with b and c
			// with c. OrderBy uses the default string comparer, not ordinal.
			List<XmlAttribute> list = left.OfType<XmlAttribute>().OrderBy((XmlAttribute attr) => Text2.SEAvaTMRU0C(attr, Text2.LSI1ZFNE8yK)).ToList();
			List<XmlAttribute> list2 = right.OfType<XmlAttribute>().OrderBy((XmlAttribute attr) => Text2.SEAvaTMRU0C(attr, Text2.LSI1ZFNE8yK)).ToList();
			// The count check above makes list2 as long as list, so indexing it by i stays in
			// range.
			for (int i = 0; i < list.Count; i++)
			{
				XmlAttribute left3 = list[i];
				XmlAttribute right3 = list2[i];
				ComparisonResult childResult = CompareAttributes(left3, right3, options);
				if (childResult.qZEwXIiY6c())
				{
					result.ipxwbIqHRL(childResult.Differences);
				}
			}
			return result;
		}
		private ComparisonResult CompareNodesDefault(XmlNode left, XmlNode right, ComparisonOptions options)
		{
			ComparisonResult result = new ComparisonResult();
			NodeKind kind = NodeKind.Node;
			CheckNulls(kind, left, right, out var shouldReturn, out var shouldReturnReason, out var earlyReturn);
			if (earlyReturn)
			{
				if (!shouldReturn)
				{
					result.MvNwfIX63c(kind, left, right, shouldReturnReason);
				}
				return result;
			}
			string text = Text2.SEAvaTMRU0C(left, Text2.LSI1ZFNE8yK) ?? "";
			string text2 = Text2.SEAvaTMRU0C(right, Text2.LSI1ZFNE8yK) ?? "";
			if (!StringMatcher.SEAvaTMRU0C(text, text2, StringComparison.Ordinal, StringMatcher.Nv21Zx8hfpm))
			{
				result.MvNwfIX63c(kind, left, right, PdfMessageFormatter.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358895632), qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(text, text2)), StringDecoder.hlPvHo85p95(unchecked(-(-509045811)) ^ 509068753), PdfMessageFormatter.OVF1ZhJdE4W));
			}
			// Nodes whose attribute collections are both null add nothing here, through
			// CheckNulls. If only one is null, one difference is added.
			ComparisonResult childResult = CompareAttributeCollections(Ky2PBf1ZY00nAgBnWgwF.SEAvaTMRU0C(left, Ky2PBf1ZY00nAgBnWgwF.vvy1ZtM5D6M), Ky2PBf1ZY00nAgBnWgwF.SEAvaTMRU0C(right, Ky2PBf1ZY00nAgBnWgwF.vvy1ZtM5D6M), options);
			if (childResult.qZEwXIiY6c())
			{
				result.ipxwbIqHRL(childResult.Differences);
			}
			// Child lists are compared only when either node has element, document or attribute
			// children. Otherwise the node values are compared instead, so a text-only element is
			// judged by its value rather than by its text child nodes.
			if (HasStructuralChildren(left) || HasStructuralChildren(right))
			{
				childResult = CompareNodeLists(jkcQkl1ZsSn48VFc0obJ.SEAvaTMRU0C(left, jkcQkl1ZsSn48VFc0obJ.R0Q1ZOKkoDD), jkcQkl1ZsSn48VFc0obJ.SEAvaTMRU0C(right, jkcQkl1ZsSn48VFc0obJ.R0Q1ZOKkoDD), options);
				if (childResult.qZEwXIiY6c())
				{
					result.ipxwbIqHRL(childResult.Differences);
				}
			}
			else
			{
				// The inner text is compared when no child is structural. If options is given and
				// its KcswMKUQ2U returns true, both values are trimmed first. Example: " x "
				// against "x" differ without that option and match with it.
				string value = Text2.SEAvaTMRU0C(left, Text2.xuX1Zw2WEFS);
				string value2 = Text2.SEAvaTMRU0C(right, Text2.xuX1Zw2WEFS);
				if (options != null && options.KcswMKUQ2U())
				{
					value = Text2.SEAvaTMRU0C(value, Text2.RLH11enYlUe);
					value2 = Text2.SEAvaTMRU0C(value2, Text2.RLH11enYlUe);
				}
				if (!StringMatcher.SEAvaTMRU0C(value, value2, StringComparison.Ordinal, StringMatcher.Nv21Zx8hfpm))
				{
					result.MvNwfIX63c(kind, left, right, qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(value, value2)));
				}
			}
			return result;
		}
		private ComparisonResult CompareAttributesDefault(XmlAttribute left, XmlAttribute right, ComparisonOptions options)
		{
			ComparisonResult result = new ComparisonResult();
			// An attribute is compared by name and then by value. Both are null-coalesced to empty
			// strings, and the value takes the same trim option as node text.
			NodeKind kind = NodeKind.Attribut;
			CheckNulls(kind, left, right, out var shouldReturn, out var shouldReturnReason, out var earlyReturn);
			if (earlyReturn)
			{
				if (!shouldReturn)
				{
					result.MvNwfIX63c(kind, left, right, shouldReturnReason);
				}
				return result;
			}
			string text = Text2.SEAvaTMRU0C(left, Text2.LSI1ZFNE8yK) ?? "";
			string text2 = Text2.SEAvaTMRU0C(right, Text2.LSI1ZFNE8yK) ?? "";
			if (!StringMatcher.SEAvaTMRU0C(text, text2, StringComparison.Ordinal, StringMatcher.Nv21Zx8hfpm))
			{
				result.MvNwfIX63c(kind, left, right, StringFormatter2.SEAvaTMRU0C(qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(text, text2)), StringDecoder.hlPvHo85p95(~72081963 ^ -72043458), StringFormatter2.UOF1ZBrA55Z));
			}
			string text3 = Text2.SEAvaTMRU0C(left, Text2.xuX1Zw2WEFS) ?? "";
			string text4 = Text2.SEAvaTMRU0C(right, Text2.xuX1Zw2WEFS) ?? "";
			if (options != null && options.KcswMKUQ2U())
			{
				text3 = Text2.SEAvaTMRU0C(text3, Text2.RLH11enYlUe);
				text4 = Text2.SEAvaTMRU0C(text4, Text2.RLH11enYlUe);
			}
			if (!StringMatcher.SEAvaTMRU0C(text3, text4, StringComparison.Ordinal, StringMatcher.Nv21Zx8hfpm))
			{
				// The message for a value mismatch is built with the left attribute's name, text,
				// and the two values.
				result.MvNwfIX63c(kind, left, right, s5cpTu1Z7xgYDyjmrIO8.SEAvaTMRU0C(text, StringDecoder.hlPvHo85p95(-1490778133 ^ 1845061795 ^ -891468110), qUAmFt6VTLdLp1NmXDO.SrgGTs6pi1Effu3mRn4.Fhv6lHLm90<char>(yySoelSG0H4T5IWqf9n.FoMQawSeWFeytfmJnIP.tijSnZ4q7B<char>(text3, text4)), StringDecoder.hlPvHo85p95(-400038588 ^ -400033464), s5cpTu1Z7xgYDyjmrIO8.HGY1ZpYHU4Y));
			}
			return result;
		}
		/// <summary>
		/// Finds the owning node through reflection. It looks up a non-public instance field, named
		/// by a looked-up string, on the type that SeqX9x1ZVYByhOre70RI yields for the list. It
		/// returns null when the list is null, the field isn't found, or the field's value isn't an
		/// XmlNode.
		/// </summary>
		private static XmlNode GetNodeListOwner(XmlNodeList left)
		{
			if (left == null)
			{
				return null;
			}
			FieldInfo fieldInfo = lAcggD1ZuF13I3NDhnMe.SEAvaTMRU0C(SeqX9x1ZVYByhOre70RI.SEAvaTMRU0C(left, SeqX9x1ZVYByhOre70RI.jOs1Z01vWU5), StringDecoder.hlPvHo85p95(201776941 ^ 201749807), BindingFlags.NonPublic | BindingFlags.Instance, lAcggD1ZuF13I3NDhnMe.G0e1ZliKAIo);
			object owner = fieldInfo == null ? null : GKLFXWvWJvwJmkcBupv8.SEAvaTMRU0C(fieldInfo, left, GKLFXWvWJvwJmkcBupv8.DhH1Zfw3jRQ);
			return owner as XmlNode;
		}
		private static XmlNode GetAttributeCollectionOwner(XmlAttributeCollection left)
		{
			if (left == null)
			{
				return null;
			}
			FieldInfo fieldInfo = lAcggD1ZuF13I3NDhnMe.SEAvaTMRU0C(SeqX9x1ZVYByhOre70RI.SEAvaTMRU0C(left, SeqX9x1ZVYByhOre70RI.jOs1Z01vWU5), StringDecoder.hlPvHo85p95(unchecked(1630843694 - -1545760267) ^ -1118336223), BindingFlags.NonPublic | BindingFlags.Instance, lAcggD1ZuF13I3NDhnMe.G0e1ZliKAIo);
			object owner = fieldInfo == null ? null : GKLFXWvWJvwJmkcBupv8.SEAvaTMRU0C(fieldInfo, left, GKLFXWvWJvwJmkcBupv8.DhH1Zfw3jRQ);
			return owner as XmlNode;
		}
		/// <summary>
		/// Element, Document and Attribute nodes count as structure. Text, CDATA, comments,
		/// whitespace and every other node type do not.
		/// </summary>
		private static bool IsStructuralNode(XmlNode childNode)
		{
			switch (lrgL841ZbtdlDR55QFr9.SEAvaTMRU0C(childNode, lrgL841ZbtdlDR55QFr9.Y0C1ZXr1q0g))
			{
				case XmlNodeType.Element:
				case XmlNodeType.Document:
				case XmlNodeType.Attribute:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// True when any child is structural. A node with no children gives false, so its inner
		/// text is compared instead.
		/// </summary>
		private static bool HasStructuralChildren(XmlNode left)
		{
			return ((IEnumerable)jkcQkl1ZsSn48VFc0obJ.SEAvaTMRU0C(left, jkcQkl1ZsSn48VFc0obJ.R0Q1ZOKkoDD)).OfType<XmlNode>().Any(childNode => IsStructuralNode(childNode));
		}
		/// <summary>
		/// Builds the text used when node-list counts differ; a null list gives null. The owner's
		/// name falls back to a looked-up string when no owner is found. Each node is formatted
		/// around its Name, and the entries are joined with a looked-up separator. The result is
		/// seven pieces concatenated, with the owner name at the second and sixth.
		/// </summary>
		public static string BuildNodeListDescription(XmlNodeList left)
		{
			if (left == null)
			{
				return null;
			}
			XmlNode xmlNode = GetNodeListOwner(left);
			string text = ((xmlNode != null) ? Text2.SEAvaTMRU0C(xmlNode, Text2.LSI1ZFNE8yK) : null) ?? StringDecoder.hlPvHo85p95(1680542374 ^ 1680580750);
			List<string> values = left.OfType<XmlNode>().Select((XmlNode node) => PdfMessageFormatter.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(-2121527983 ^ -1166771975 ^ 1006139088), Text2.SEAvaTMRU0C(node, Text2.LSI1ZFNE8yK), StringDecoder.hlPvHo85p95(1001956329 ^ 1001916939), PdfMessageFormatter.OVF1ZhJdE4W)).ToList();
			return StringArrayJoiner.SEAvaTMRU0C(new string[7]
			{
				StringDecoder.hlPvHo85p95(-1508988008 ^ -1508988704),
				text,
				StringDecoder.hlPvHo85p95(-1330554914 ^ -1330524616),
				HE6dWp1ZQtpZ5H1B00nY.SEAvaTMRU0C(StringDecoder.hlPvHo85p95((int)((0xB9473E73 ^ 0x6C6F3819) & 0x6E0CBB9F)), values, HE6dWp1ZQtpZ5H1B00nY.BP81ZAc356J),
				StringDecoder.hlPvHo85p95(unchecked(-(-487519558)) ^ 487484586),
				text,
				StringDecoder.hlPvHo85p95(1435585952 >> 2 ^ 358926990)
			}, StringArrayJoiner.LH51Z4Eb2Av);
		}
		/// <summary>
		/// Works like BuildNodeListDescription, for attributes. Entries are sorted by name, as in
		/// the comparison, and each is built from the attribute's name and value. The result is
		/// five pieces, with the owner name appearing once.
		/// </summary>
		public static string BuildAttributeCollectionDescription(XmlAttributeCollection left)
		{
			if (left == null)
			{
				return null;
			}
			XmlNode xmlNode = GetAttributeCollectionOwner(left);
			string text = ((xmlNode != null) ? Text2.SEAvaTMRU0C(xmlNode, Text2.LSI1ZFNE8yK) : null) ?? StringDecoder.hlPvHo85p95(1503880794 ^ 1503906930);
			List<string> values = left.OfType<XmlAttribute>().OrderBy((XmlAttribute attr) => Text2.SEAvaTMRU0C(attr, Text2.LSI1ZFNE8yK)).Select((XmlAttribute attr) => s5cpTu1Z7xgYDyjmrIO8.SEAvaTMRU0C(Text2.SEAvaTMRU0C(attr, Text2.LSI1ZFNE8yK), StringDecoder.hlPvHo85p95(1606913785 >> 1 ^ 803434118), Text2.SEAvaTMRU0C(attr, Text2.a1M1sISNl0y), StringDecoder.hlPvHo85p95(-400038588 ^ -400033464), s5cpTu1Z7xgYDyjmrIO8.HGY1ZpYHU4Y)).ToList();
			return StringArrayJoiner.SEAvaTMRU0C(new string[5]
			{
				StringDecoder.hlPvHo85p95(-1593955229 ^ -1593954533),
				text,
				StringDecoder.hlPvHo85p95(-2017752624 ^ -2017750378),
				HE6dWp1ZQtpZ5H1B00nY.SEAvaTMRU0C(StringDecoder.hlPvHo85p95(-1978295190 << 5 ^ 1119065606), values, HE6dWp1ZQtpZ5H1B00nY.BP81ZAc356J),
				StringDecoder.hlPvHo85p95(-186639470 << 2 ^ -746535812)
			}, StringArrayJoiner.LH51Z4Eb2Av);
		}
	}
}
