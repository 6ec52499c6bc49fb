/*
 * Answers structural questions about a tagged document tree: which role an element resolves to
 * through a role map, which tag set that role belongs to, which content lies next to it, which
 * pages it touches, which rectangle it covers on a page, and how table cells line up in a grid.
 * Everything is static. The only shared state is seven string sets, filled once in the static
 * constructor and only read afterwards. Most queries begin with ResolveRole or ResolveRoleOrNull,
 * so whether a role is in EmptyValues decides whether later checks see it at all. Table queries
 * pass GetTableRows into BuildCellGrid, and GetRelatedCells scans that grid.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Annotations.Core;
using App.Errors;
using Document.Holders;
using Document.Model;
using Geometry6;
using MarkedContentModel;
using MarkedContentRefs;
using AnnotationHolders;
using PageObjects2;
using Pdf.StructureTree;
using PdfPageTree;
using SymbolNames;
using Tagging;
using App.Pages;
using StructureKids;

using StringLookup = ResourceKeyProvider.StringLookup;

namespace TagTreeLayout {
	/// <summary>
	/// Stateless helper; every member is static and reads only its arguments and the tag sets
	/// below.
	/// </summary>
	class TagTreeHelper {
		/// <summary>
		/// Membership here gates role resolution: ResolveRole returns Lang unchanged when Lang is
		/// in this set and stops following the role map when it reaches a member, while
		/// ResolveRoleOrNull passes on only resolved roles found in this set.
		/// </summary>
		private static readonly HashSet<string> EmptyValues = new HashSet<string>();
		/// <summary>
		/// The remaining sets back the IsXxxTag checks, and each is queried only through Contains.
		/// </summary>
		private static readonly HashSet<string> InlineTags = new HashSet<string>();
		private static readonly HashSet<string> BlockTags = new HashSet<string>();
		private static readonly HashSet<string> ListTags = new HashSet<string>();
		private static readonly HashSet<string> HeadingTags = new HashSet<string>();
		private static readonly HashSet<string> TableTags2 = new HashSet<string>();
		private static readonly HashSet<string> SectionTags = new HashSet<string>();

		/// <summary>
		/// Fills each set once, when the type is first used, with strings fetched from StringLookup
		/// by computed integer keys. Adding a key that is already present leaves a HashSet
		/// unchanged, so a repeated key is harmless.
		/// </summary>
		static TagTreeHelper()
		{
			EmptyValues.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572944638));
			EmptyValues.Add(StringLookup.GetMessage(-1515396042 ^ -1515389322));
			EmptyValues.Add(StringLookup.GetMessage(8168037 ^ 8174463));
			EmptyValues.Add(StringLookup.GetMessage(424695170 ^ 424693540));
			EmptyValues.Add(StringLookup.GetMessage(-550927378 ^ -550921550));
			EmptyValues.Add(StringLookup.GetMessage(1983680229 ^ 1983682525));
			EmptyValues.Add(StringLookup.GetMessage(1197844854 ^ 1197850604));
			EmptyValues.Add(StringLookup.GetMessage(1703085545 ^ 1703091951));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717696103));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902924649));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100098825));
			EmptyValues.Add(StringLookup.GetMessage(1252954643 ^ 1252952159));
			EmptyValues.Add(StringLookup.GetMessage(-863454169 ^ -863456497));
			EmptyValues.Add(StringLookup.GetMessage(-1231480386 ^ 1104931805 ^ -146609205));
			EmptyValues.Add(StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580544919));
			EmptyValues.Add(StringLookup.GetMessage(1983680229 ^ 1983682397));
			EmptyValues.Add(StringLookup.GetMessage(-121138903 ^ -121141015));
			EmptyValues.Add(StringLookup.GetMessage(-1443831940 ^ 857539357 ^ -1695693399));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-(701625477)) ^ -701623637));
			EmptyValues.Add(StringLookup.GetMessage(2084335713 ^ 2084334171));
			EmptyValues.Add(StringLookup.GetMessage(-1442293928 << 2 ^ -1474214778));
			EmptyValues.Add(StringLookup.GetMessage(-999663717 ^ -999666273));
			EmptyValues.Add(StringLookup.GetMessage(-1299182049 ^ -1299179533));
			EmptyValues.Add(StringLookup.GetMessage(959750396 ^ 959756554));
			EmptyValues.Add(StringLookup.GetMessage(630144462 ^ 630138736));
			EmptyValues.Add(StringLookup.GetMessage(1529403933 ^ 1529397505));
			EmptyValues.Add(StringLookup.GetMessage(856053595 ^ 856051115));
			EmptyValues.Add(StringLookup.GetMessage(856053595 ^ 856051073));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097090034));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196001981));
			EmptyValues.Add(StringLookup.GetMessage(1197844854 ^ 1197847444));
			EmptyValues.Add(StringLookup.GetMessage(2118806545 >> 6 ^ 33108738));
			EmptyValues.Add(StringLookup.GetMessage(-682392722 ^ -682387152));
			EmptyValues.Add(StringLookup.GetMessage(~358974012 ^ -358979603));
			EmptyValues.Add(StringLookup.GetMessage(-1383189143 ^ -1383190755));
			EmptyValues.Add(StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346832260));
			EmptyValues.Add(StringLookup.GetMessage(-66053687 ^ -66060135));
			EmptyValues.Add(StringLookup.GetMessage(1197844854 ^ 1197847418));
			EmptyValues.Add(StringLookup.GetMessage(1670110447 ^ 1670104547));
			EmptyValues.Add(StringLookup.GetMessage(947553829 ^ 947559615));
			EmptyValues.Add(StringLookup.GetMessage(1113701143 << 3 ^ 319668948));
			EmptyValues.Add(StringLookup.GetMessage(453529152 ^ 453530834));
			EmptyValues.Add(StringLookup.GetMessage(1858944183 ^ 1858938429));
			EmptyValues.Add(StringLookup.GetMessage(-1046580420 ^ -1046583272));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-1529062407 + 1460119988) ^ -68936045));
			EmptyValues.Add(StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805431189));
			EmptyValues.Add(StringLookup.GetMessage(1529403933 ^ 1529398119));
			EmptyValues.Add(StringLookup.GetMessage(1670110447 ^ 1670104441));
			EmptyValues.Add(StringLookup.GetMessage(1113701143 << 3 ^ 319668530));

			// InlineTags, BlockTags and the sets after them are filled the same way. A string can
			// belong to more than one set, because the sets are checked independently.
			InlineTags.Add(StringLookup.GetMessage(-1743864113 ^ -1743870039));
			InlineTags.Add(StringLookup.GetMessage(-802159812 ^ -802154116));
			InlineTags.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572944514));
			InlineTags.Add(StringLookup.GetMessage(1547788197 ^ 1547781379));
			InlineTags.Add(StringLookup.GetMessage(-1859469589 << 5 ^ 626508860));
			InlineTags.Add(StringLookup.GetMessage(~1991359541 ^ -1991353614));
			InlineTags.Add(StringLookup.GetMessage(357414664 ^ 357409170));
			InlineTags.Add(StringLookup.GetMessage(8168037 ^ 8174525));
			InlineTags.Add(StringLookup.GetMessage(-1859469589 << 5 ^ 626509688));
			InlineTags.Add(StringLookup.GetMessage(1858944183 ^ 1858938619));

			BlockTags.Add(StringLookup.GetMessage(2146064048 >> 3 ^ 268256766));
			BlockTags.Add(StringLookup.GetMessage(-1445596109 << 1 ^ 1403777486));
			BlockTags.Add(StringLookup.GetMessage(-863454169 ^ -863459945));
			BlockTags.Add(StringLookup.GetMessage(744561591 ^ 744555023));
			BlockTags.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572944472));
			BlockTags.Add(StringLookup.GetMessage(-144739191 << 6 ^ -673367160));
			BlockTags.Add(StringLookup.GetMessage(-1699491323 ^ -358834610 ^ 1882150299));
			BlockTags.Add(StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600304841));
			BlockTags.Add(StringLookup.GetMessage(-730505182 ^ -730498620));
			BlockTags.Add(StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469621063));
			BlockTags.Add(StringLookup.GetMessage(-1445596109 << 1 ^ 1403777752));

			ListTags.Add(StringLookup.GetMessage(460237974 << 1 ^ 920470430));
			ListTags.Add(StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851014153));
			ListTags.Add(StringLookup.GetMessage(1587827983 ^ 1587826465));
			ListTags.Add(StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886067717));
			ListTags.Add(StringLookup.GetMessage(~-1058987069 ^ 1058990612));
			ListTags.Add(StringLookup.GetMessage(-288080864 ^ -288086672));
			ListTags.Add(StringLookup.GetMessage(-1110583321 ^ -1611940225 ^ 572945300));
			ListTags.Add(StringLookup.GetMessage(-7660030 >> 1 ^ -3828211));
			ListTags.Add(StringLookup.GetMessage(2028619774 ^ 2028625252));
			ListTags.Add(StringLookup.GetMessage(-1349093218 << 1 ^ 1596779032));
			ListTags.Add(StringLookup.GetMessage(1843487677 ^ 1843493329));
			ListTags.Add(StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480833570));
			ListTags.Add(StringLookup.GetMessage(1675660870 >> 3 ^ 209455938));
			ListTags.Add(StringLookup.GetMessage(-1442293928 << 2 ^ -1474214306));
			ListTags.Add(StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902924167));

			HeadingTags.Add(StringLookup.GetMessage(1874089797 ^ 1874087487));
			HeadingTags.Add(StringLookup.GetMessage(~1372938299 ^ -1372944814));
			HeadingTags.Add(StringLookup.GetMessage(unchecked(-1878127470 - -1397295290) ^ -480834362));

			TableTags2.Add(StringLookup.GetMessage(311347596 ^ 311349898));
			TableTags2.Add(StringLookup.GetMessage(1092951121 >> 4 ^ 68307835));
			TableTags2.Add(StringLookup.GetMessage(-7660030 >> 1 ^ -3828707));
			TableTags2.Add(StringLookup.GetMessage(171768292 ^ 171762460));
			TableTags2.Add(StringLookup.GetMessage(693332092 ^ 693334704));
			TableTags2.Add(StringLookup.GetMessage(1878257406 ^ 1878258716));
			TableTags2.Add(StringLookup.GetMessage(-1859469589 << 5 ^ 626508934));
			TableTags2.Add(StringLookup.GetMessage(-2037967027 ^ -2037969449));
			TableTags2.Add(StringLookup.GetMessage(2057200209 ^ 2057206133));

			SectionTags.Add(StringLookup.GetMessage(1983680229 ^ 1983676877));
			SectionTags.Add(StringLookup.GetMessage(8168037 ^ 8174541));
			SectionTags.Add(StringLookup.GetMessage(311347596 ^ 311349308));
			SectionTags.Add(StringLookup.GetMessage(1534115374 << 3 ^ -611981112));
			SectionTags.Add(StringLookup.GetMessage(381242472 ^ 381244840));
			SectionTags.Add(StringLookup.GetMessage(~358974012 ^ -358980597));
			SectionTags.Add(StringLookup.GetMessage(-1445596109 << 1 ^ 1403777462));
			SectionTags.Add(StringLookup.GetMessage(-195619629 ^ 1436401930 ^ -1580544029));
		}

		/// <summary>
		/// The null test is inverted compared with what the name suggests: the resolved role comes
		/// back only when it is a member of EmptyValues, and every other role yields null. Every
		/// IsXxxElement check and the table helpers depend on this filter.
		/// </summary>
		public static string ResolveRoleOrNull(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRole(element, roleMap);
			if (!IsEmptyValue(text))
			{
				return null;
			}
			return text;
		}

		/// <summary>
		/// Follows the role map from element.Lang until the value is in EmptyValues, has no entry
		/// of its own, or has already been seen. For example, with A→B and B→C, where C has no
		/// entry, the result is C. With the cycle A→B and B→A, the walk reaches A again,
		/// visited.Add fails, and A is returned.
		/// </summary>
		public static string ResolveRole(IDocument element, SymbolFilter roleMap)
		{
			if (IsEmptyValue(element.Lang))
			{
				return element.Lang;
			}

			// With no role map, or with Lang absent from the map, the element's own Lang is the
			// role.
			if (roleMap == null)
			{
				return element.Lang;
			}

			var dictionary = roleMap.MapMemberNames();
			if (!dictionary.ContainsKey(element.Lang))
			{
				return element.Lang;
			}

			var text = dictionary[element.Lang];
			// Seeding with the starting key lets a cycle that leads back to it end the loop
			// instead of spinning.
			HashSet<string> visited = new HashSet<string> { element.Lang };
			while (!IsEmptyValue(text) && dictionary.ContainsKey(text) && visited.Add(text))
			{
				text = dictionary[text];
			}

			return text;
		}
		/// <summary>
		/// Resolves through ResolveRoleOrNull, so it returns true only for a role that is both in
		/// EmptyValues and equal to one of the six literals tested below.
		/// </summary>
		public static bool IsTableHeaderCell(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (text == null)
			{
				return false;
			}

			if (text == "Link")
			{
				return true;
			}

			if (text == "Annot")
			{
				return true;
			}

			if (text == "Span")
			{
				return true;
			}

			if (text == "Artifact")
			{
				return true;
			}

			if (text == "Reference")
			{
				return true;
			}

			return text == "Figure";
		}

		/// <summary>
		/// Walks the same mapping chain as ResolveRole but keeps the last role in the chain that
		/// IsScopeRole accepts, and returns null when no role qualifies or when Lang is in
		/// EmptyValues.
		/// </summary>
		public static string FindMappedScope(IDocument element, SymbolFilter roleMap)
		{
			if (IsEmptyValue(element.Lang))
			{
				return null;
			}

			// Without a role map, Lang itself is the only candidate.
			if (IsScopeRole(element.Lang) && roleMap == null)
			{
				return element.Lang;
			}

			if (roleMap == null)
			{
				return null;
			}

			var dictionary = roleMap.MapMemberNames();
			if (!dictionary.ContainsKey(element.Lang))
			{
				if (IsScopeRole(element.Lang))
				{
					return element.Lang;
				}

				return null;
			}

			// result starts as the first mapped value, if it qualifies, and is overwritten by each
			// later qualifying value.
			var text = dictionary[element.Lang];
			var result = (IsScopeRole(text) ? text : null);
			while (dictionary.ContainsKey(text))
			{
				// Reaching the first mapped value again means the chain has looped. For example,
				// A→B, B→C, C→B: the second step finds the map value of C equal to B, which is the
				// map value of A, so null is returned.
				if (dictionary[text] == dictionary[element.Lang])
				{
					return null;
				}

				text = dictionary[text];
				if (IsScopeRole(text))
				{
					result = text;
				}
			}

			return result;
		}


		/// <summary>
		/// Its result comes entirely from the EnumeratorHelper and StringUtil calls applied to the
		/// role and the literal "LBody"; FindMappedScope uses it to pick which values in the chain
		/// count.
		/// </summary>
		public static bool IsScopeRole(string role)
		{
			return EnumeratorHelper.IqHOmc6U8O5(StringUtil.IqHOmc6U8O5(role, "LBody", StringUtil.n9qOJ4WgVbx), EnumeratorHelper.iIfOJ5ftcfG);
		}

		/// <summary>
		/// Each of these category checks treats a role that ResolveRoleOrNull rejects as false,
		/// then tests the role against one set.
		/// </summary>
		public static bool IsBlockElement(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (text == null)
			{
				return false;
			}

			return IsBlockTag(text);
		}

		public static bool IsInlineElement(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (text == null)
			{
				return false;
			}

			return IsInlineTag(text);
		}

		public static bool IsListElement(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (text == null)
			{
				return false;
			}

			return IsListTag(text);
		}

		public static bool IsHeadingElement(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (text == null)
			{
				return false;
			}

			return IsHeadingTag(text);
		}

		public static bool IsBlockTag(string tag)
		{
			return BlockTags.Contains(tag);
		}

		public static bool IsInlineTag(string tag)
		{
			return InlineTags.Contains(tag);
		}

		public static bool IsListTag(string tag)
		{
			return ListTags.Contains(tag);
		}

		public static bool IsHeadingTag(string tag)
		{
			return HeadingTags.Contains(tag);
		}

		public static bool IsEmptyValue(string tag)
		{
			return EmptyValues.Contains(tag);
		}

		public static bool IsTableTag(string tag)
		{
			return TableTags2.Contains(tag);
		}

		public static bool IsSectionTag(string tag)
		{
			return SectionTags.Contains(tag);
		}

		/// <summary>
		/// True when every character after the first is a digit, so each of them parses as a
		/// number, as the HTML preview reads them.
		/// </summary>
		public static bool IsNumberedLang(string tag)
		{
			// For example, "H12" gives true, while "H" (too short), "Hx" and a null tag give
			// false. Only the ASCII digits '0' to '9' count.
			return tag != null && tag.Length > 1 && tag.Skip(1).All(c => c >= '0' && c <= '9');
		}

		/// <summary>
		/// Skips upward over parents whose resolved role equals the looked-up string and returns
		/// the first ancestor that does not match. It returns null when the climb ends at a
		/// StructureElement or at a holder that is not a TaggedElement.
		/// </summary>
		public static TaggedElement FindTopmostMatchingAncestor(TaggedElement element, SymbolFilter roleMap)
		{
			IDocumentHolder holder;
			for (holder = element.Parent; holder is TaggedElement parent && ResolveRole(parent, roleMap) == StringLookup.GetMessage(unchecked(-(1902922417)) ^ -1902923945); holder = parent.Parent)
			{
			}
			if (holder is StructureElement)
			{
				return null;
			}

			return holder as TaggedElement;
		}

		/// <summary>
		/// Returns the first child element, descending into "JoinedQuestionAnswerPair" children to
		/// use their first qualifying child in their place. A child whose subtree yields nothing is
		/// skipped.
		/// </summary>
		public static TaggedElement FindFirstNonMatchingDescendant(TaggedElement element, SymbolFilter roleMap)
		{
			if (element.Kids.Count == 0)
			{
				return null;
			}

			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					TaggedElement child = enumerator.Current as TaggedElement;
					if (child != null)
					{
						if (ResolveRole(child, roleMap) == "JoinedQuestionAnswerPair")
						{
							TaggedElement descendant = FindFirstNonMatchingDescendant(child, roleMap);
							if (descendant == null)
							{
								continue;
							}

							return descendant;
						}

						return child;
					}

					// A kid that is not a TaggedElement ends the search with null instead of being
					// skipped, so only the kids before the first such kid are considered.
					return null;
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return null;
		}

		/// <summary>
		/// Under a StructureElement, it scans later siblings and swaps a "GroupedTable" sibling for
		/// that table's first child. Under any other parent, the parent must be a TaggedElement or
		/// the cast throws.
		/// </summary>
		public static TaggedElement FindNextSibling(TaggedElement element, SymbolFilter roleMap)
		{
			IDocumentHolder parent = element.Parent;
			if (parent is StructureElement)
			{
				StructureElement structureElement = (StructureElement)element.Parent;
				for (int i = structureElement.Kids.IndexOf(element) + 1; i < structureElement.Kids.Count; i++)
				{
					StructureKid kid = structureElement.Kids[i];
					if (kid.IsGrouping())
					{
						TaggedElement candidate = (TaggedElement)kid;
						if (ResolveRole(candidate, roleMap) == "GroupedTable")
						{
							candidate = FindFirstNonMatchingDescendant(candidate, roleMap);
						}

						if (candidate != null)
						{
							return candidate;
						}
					}
				}
			}
			else
			{
				TaggedElement parentElement = (TaggedElement)parent;
				int num;
				// Inside an "UnorderedList", running off the end of the list climbs to the list's
				// own next sibling, so navigation continues past the list. Under other parents the
				// search stays within the parent.
				if (ResolveRole(parentElement, roleMap) == "UnorderedList")
				{
					num = parentElement.Kids.IndexOf(element);
					TaggedElement next = FindNextInParent(parentElement, num, roleMap);
					if (next == null)
					{
						return FindNextSibling(parentElement, roleMap);
					}

					return next;
				}

				num = parentElement.Kids.IndexOf(element);
				return FindNextInParent(parentElement, num, roleMap);
			}

			return null;
		}

		/// <summary>
		/// Scans kids after index, considering only grouping kids; a "ListItem" is replaced by its
		/// first child element, and a candidate that comes out null is skipped. An index of -1
		/// starts the scan at the first kid.
		/// </summary>
		private static TaggedElement FindNextInParent(TaggedElement parent, int index, SymbolFilter roleMap)
		{
			for (int i = index + 1; i < parent.Kids.Count; i++)
			{
				StructureKid kid = parent.Kids[i];
				if (kid.IsGrouping())
				{
					TaggedElement candidate = (TaggedElement)kid;
					if (ResolveRole(candidate, roleMap) == "ListItem")
					{
						candidate = FindFirstNonMatchingDescendant(candidate, roleMap);
					}

					if (candidate != null)
					{
						return candidate;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Mirrors FindNextSibling in the other direction, using FindLastDescendant so a
		/// "GroupedTable" yields its last child rather than its first.
		/// </summary>
		public static TaggedElement FindPreviousSibling(TaggedElement element, SymbolFilter roleMap)
		{
			IDocumentHolder parent = element.Parent;
			if (parent is StructureElement)
			{
				StructureElement structureElement = (StructureElement)element.Parent;
				for (int i = structureElement.Kids.IndexOf(element) - 1; i >= 0; i--)
				{
					StructureKid kid = structureElement.Kids[i];
					if (kid.IsGrouping())
					{
						TaggedElement candidate = (TaggedElement)kid;
						if (ResolveRole(candidate, roleMap) == "GroupedTable")
						{
							candidate = FindLastDescendant(candidate, roleMap);
						}

						if (candidate != null)
						{
							return candidate;
						}
					}
				}
			}
			else
			{
				TaggedElement parentElement = (TaggedElement)parent;
				int num;
				if (ResolveRole(parentElement, roleMap) == "UnorderedList")
				{
					num = parentElement.Kids.IndexOf(element);
					TaggedElement previous = FindPreviousInParent(parentElement, num, roleMap);
					if (previous == null)
					{
						return FindPreviousSibling(parentElement, roleMap);
					}

					return previous;
				}

				num = parentElement.Kids.IndexOf(element);
				return FindPreviousInParent(parentElement, num, roleMap);
			}

			return null;
		}

		/// <summary>
		/// Backward counterpart of FindNextInParent; a "ListItem" is replaced by its last child
		/// element.
		/// </summary>
		private static TaggedElement FindPreviousInParent(TaggedElement parent, int index, SymbolFilter roleMap)
		{
			for (int num = index - 1; num >= 0; num--)
			{
				StructureKid kid = parent.Kids[num];
				if (kid.IsGrouping())
				{
					TaggedElement candidate = (TaggedElement)kid;
					if (ResolveRole(candidate, roleMap) == "ListItem")
					{
						candidate = FindLastDescendant(candidate, roleMap);
					}

					if (candidate != null)
					{
						return candidate;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Scans kids from the end. A "JoinedQuestionAnswerPair" child is replaced by its own last
		/// qualifying child, or skipped when it has none, and any other child element is returned
		/// as is.
		/// </summary>
		public static TaggedElement FindLastDescendant(TaggedElement element, SymbolFilter roleMap)
		{
			if (element.Kids.Count == 0)
			{
				return null;
			}

			for (int num = element.Kids.Count - 1; num >= 0; num--)
			{
				TaggedElement child = element.Kids[num] as TaggedElement;
				if (child != null)
				{
					if (ResolveRole(child, roleMap) == "JoinedQuestionAnswerPair")
					{
						TaggedElement descendant = FindLastDescendant(child, roleMap);
						if (descendant != null)
						{
							return descendant;
						}
					}
					else
					{
						return child;
					}
				}
				else
				{
					// A kid that is not a TaggedElement stops the backward scan with null; earlier
					// kids are not looked at.
					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Depth-first search for the page of the first content reached: nested groups are searched
		/// recursively, a marked-content reference gives its own page, and a placed annotation
		/// holder gives its page. It returns -1 when no such content exists.
		/// </summary>
		public static int GetFirstPageIndex(TaggedElement element)
		{
			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					if (current.IsGrouping())
					{
						int num = GetFirstPageIndex((TaggedElement)current);
						// A nested group with no content reports -1 and is passed over, so the
						// search moves on to the next kid.
						if (num <= -1)
						{
							continue;
						}

						return num;
					}

					if (current.IsNonStructural())
					{
						return ((MarkedContentRef)current).Page.Index;
					}

					if (current.HasPlacement())
					{
						AnnotationHolder annotationHolder = (AnnotationHolder)current;
						// An annotation holder without a page falls back to the element's page,
						// and a PageException is thrown when neither is set.
						if (annotationHolder.Page == null)
						{
							if (element.Page != null)
							{
								return element.Page.Index;
							}

							throw new PageException("StructKid with null page element but no default is available.");
						}

						return annotationHolder.Page.Index;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return -1;
		}

		/// <summary>
		/// Takes the first content page as the reference and returns false as soon as any content,
		/// at any depth, lies elsewhere. An element with no content compares nothing and returns
		/// true.
		/// </summary>
		public static bool IsOnSinglePage(TaggedElement element)
		{
			int num = GetFirstPageIndex(element);
			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					if (current.IsGrouping())
					{
						if (AllKidsOnPage((TaggedElement)current, num))
						{
							continue;
						}

						return false;
					}

					if (current.IsNonStructural())
					{
						MarkedContentRef markedContentRef = (MarkedContentRef)current;
						if (num == markedContentRef.Page.Index)
						{
							continue;
						}

						return false;
					}

					if (current.HasPlacement())
					{
						AnnotationHolder annotationHolder = (AnnotationHolder)current;
						int num2;
						if (annotationHolder.Page != null)
						{
							num2 = annotationHolder.Page.Index;
						}
						else
						{
							if (element.Page == null)
							{
								throw new PageException("StructKid with null page element but no default is available.");
							}

							num2 = element.Page.Index;
						}

						if (num != num2)
						{
							return false;
						}
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return true;
		}

		/// <summary>
		/// Recursive check used by IsOnSinglePage for nested groups. It tests placement before the
		/// non-structural test, the reverse of IsOnSinglePage, and both kinds of kid fall back to
		/// the enclosing element's page when they have none.
		/// </summary>
		private static bool AllKidsOnPage(TaggedElement element, int pageIndex)
		{
			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					if (current.IsGrouping())
					{
						if (AllKidsOnPage((TaggedElement)current, pageIndex))
						{
							continue;
						}

						return false;
					}

					if (current.HasPlacement())
					{
						PdfPage page = ((AnnotationHolder)current).Page;
						if (page == null)
						{
							page = element.Page;
						}

						if (page == null)
						{
							throw new PageException("StructKid with null page element but no default is available.");
						}

						if (pageIndex == page.Index)
						{
							continue;
						}

						return false;
					}

					if (current.IsNonStructural())
					{
						IPageObject page2 = ((MarkedContentRef)current).Page;
						if (page2 == null)
						{
							page2 = element.Page;
						}

						if (page2 == null)
						{
							throw new PageException("StructKid with null page element but no default is available.");
						}

						if (pageIndex != page2.Index)
						{
							return false;
						}
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the union of the rectangles of all content on pageIndex at any depth, or null
		/// when nothing on that page has a rectangle. Content on other pages is ignored.
		/// </summary>
		public static Rectangle2 CollectBounds(TaggedElement element, int pageIndex)
		{
			Rectangle2 bounds = null;
			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					if (current.IsGrouping())
					{
						Rectangle2 childBounds = CollectBounds(current as TaggedElement, pageIndex);
						if (childBounds != null)
						{
							bounds = Union(bounds, childBounds);
						}
					}
					else if (current.IsNonStructural())
					{
						MarkedContentRef markedContentRef = (MarkedContentRef)current;
						if (markedContentRef.Page.Index == pageIndex)
						{
							// The marked-content rectangle is found by ID through the page owner.
							// A usable bounding box is preferred, the bounds' outline is the
							// fallback, and content with neither adds nothing.
							PageWrapper pageWrapper = new PageWrapper(markedContentRef.Page);
							IMarkedContent markedContent = pageWrapper.GetOwner().FindMarkedContent(markedContentRef.ID);
							if (markedContent != null)
							{
								if (markedContent.GetBoundingBox() != null)
								{
									bounds = Union(markedContent.GetBoundingBox(), bounds);
								}
								else if (markedContent.GetBounds() != null)
								{
									bounds = Union(markedContent.GetBounds().Bounds(), bounds);
								}
								else
								{
									continue;
								}
							}
							else
							{
								continue;
							}
						}
					}
					else if (current.HasPlacement())
					{
						AnnotationHolder annotationHolder = (AnnotationHolder)current;
						// A holder without a page takes the page of its parent, so that parent
						// must be a TaggedElement with a page.
						int num = annotationHolder.Page?.Index ?? ((TaggedElement)annotationHolder.Parent).Page.Index;
						if (pageIndex == num)
						{
							try
							{
								if (annotationHolder.GetAnnotation() is AnnotationBase annotation)
								{
									bounds = Union(new Rectangle2(annotation.GetRect()), bounds);
								}
							}
							catch (NotImplementedException)
							{
								continue;
							}
						}
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return bounds;
		}

		/// <summary>
		/// False whenever Owner, Layout or Placement is missing; only an explicit Block placement
		/// counts. IsInlinePlacement follows the same rule for Inline.
		/// </summary>
		public static bool IsBlockPlacement(TaggedElement element)
		{
			if (element.Owner != null && element.Owner.Layout != null && element.Owner.Layout.Placement.HasValue && element.Owner.Layout.Placement == PlacementTypes.PlacementKind.Block)
			{
				return true;
			}

			return false;
		}

		public static bool IsInlinePlacement(TaggedElement element)
		{
			if (element.Owner?.Layout != null && element.Owner.Layout.Placement.HasValue && element.Owner.Layout.Placement == PlacementTypes.PlacementKind.Inline)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Climbs through TaggedElement parents and returns true as soon as one of them sits
		/// directly under a StructureElement. If the chain ends at any other kind of holder, or at
		/// null, the result is false.
		/// </summary>
		public static bool IsNestedInDocument(TaggedElement element)
		{
			for (TaggedElement current = element; current != null; current = current.Parent as TaggedElement)
			{
				if (current.Parent is StructureElement)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A null side passes the other through unchanged, so a running union can start from null.
		/// For example, (0,0,10,10) and (5,5,20,8) give (0,0,20,10): the smaller left and top, the
		/// larger right and bottom.
		/// </summary>
		private static Rectangle2 Union(Rectangle2 first, Rectangle2 second)
		{
			if (first == null)
			{
				return second;
			}

			if (second == null)
			{
				return first;
			}

			double left = Math.Min(first.GetLeft(), second.GetLeft());
			double top = Math.Min(first.GetTop(), second.GetTop());
			double right = Math.Max(first.GetRight(), second.GetRight());
			double bottom = Math.Max(first.GetBottom(), second.GetBottom());
			return new Rectangle2(left, top, right, bottom);
		}

		/// <summary>
		/// Always returns a new list, empty when the owner, its table data or its headers are
		/// missing.
		/// </summary>
		public static List<byte[]> GetTableHeaders(TaggedElement element)
		{
			List<byte[]> list = new List<byte[]>();
			if (element.Owner?.Table?.Headers != null && element.Owner.Table.Headers.Length != 0)
			{
				list.AddRange(element.Owner.Table.Headers);
			}

			return list;
		}

		/// <summary>
		/// Climbs through TaggedElement ancestors and returns the nearest one whose
		/// ResolveRoleOrNull result equals label. A null label therefore matches the first ancestor
		/// whose role that filter rejects.
		/// </summary>
		public static TaggedElement FindAncestorWithLabel(TaggedElement element, string label, SymbolFilter roleMap)
		{
			IDocumentHolder holder = element.Parent;
			while (holder != null)
			{
				if (holder is TaggedElement ancestor)
				{
					string text = ResolveRoleOrNull(ancestor, roleMap);
					if (label == text)
					{
						return ancestor;
					}

					holder = ancestor.Parent;
				}
				else
				{
					holder = null;
				}
			}

			return null;
		}

		/// <summary>
		/// Pre-order depth-first search in which the element itself is checked before its groups;
		/// the first match by byte-for-byte ID comparison is returned. SequenceEqual throws on a
		/// null id as soon as an element with an ID is checked.
		/// </summary>
		public static TaggedElement FindElementById(TaggedElement element, byte[] id)
		{
			if (element.ID != null && element.ID.SequenceEqual(id))
			{
				return element;
			}

			IEnumerator<StructureKid> enumerator = element.Kids.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					StructureKid current = enumerator.Current;
					if (current.IsGrouping())
					{
						TaggedElement found = FindElementById(current as TaggedElement, id);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}

			return null;
		}

		/// <summary>
		/// For a cell whose filtered role equals the looked-up string and that has a table scope,
		/// this returns the cells the scope covers, taken from the grid of the nearest "Table"
		/// ancestor. It returns null when any of these conditions fails, and it can return an empty
		/// array when the scope covers no filled slot.
		/// </summary>
		public static TaggedElement[] GetRelatedCells(TaggedElement element, SymbolFilter roleMap)
		{
			string text = ResolveRoleOrNull(element, roleMap);
			if (string.Equals(StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196001921), text))
			{
				TableScopeTypes.TableScope? scope = GetTableScope(element);
				if (scope.HasValue)
				{
					TaggedElement table = FindAncestorWithLabel(element, "Table", roleMap);
					if (table != null)
					{
						List<TaggedElement> list = new List<TaggedElement>();
						TaggedElement[,] grid = BuildCellGrid(table, roleMap);
						bool flag = false;
						int num = 0;
						int num2 = 0;
						int num3 = GetRowSpan(element);
						int num4 = GetColumnSpan(element);
						for (int i = 0; i < grid.GetLength(0); i++)
						{
							for (int j = 0; j < grid.GetLength(1); j++)
							{
								// Only cells after the element in row-major order are gathered,
								// because flag is set only once the element's own slot has been
								// passed. Row scope takes cells to the right within the element's
								// row span; column scope takes cells below within its column span.
								if (flag && grid[i, j] != null)
								{
									if (scope.Value == TableScopeTypes.TableScope.Row || scope.Value == TableScopeTypes.TableScope.Both)
									{
										if (i >= num2 && i <= num2 + num3 - 1 && j > num)
										{
											list.Add(grid[i, j]);
										}
									}

									if (scope.Value == TableScopeTypes.TableScope.Column || scope.Value == TableScopeTypes.TableScope.Both)
									{
										if (j >= num && j <= num + num4 - 1 && i > num2)
										{
											list.Add(grid[i, j]);
										}
									}
								}

								// Worked case: a Row-scoped header at [0,0] with row span 1, in a
								// grid whose row 0 holds cells at columns 1 and 2, yields those
								// two cells. Slots covered only by another cell's span hold null
								// and are skipped.
								if (grid[i, j] != null && ReferenceEquals(element, grid[i, j]))
								{
									flag = true;
									num = j;
									num2 = i;
								}
							}
						}

						return list.ToArray();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Falls back to 1 when no column span is recorded; GetRowSpan falls back the same way.
		/// </summary>
		public static int GetColumnSpan(TaggedElement element)
		{
			if (element.Owner?.Table?.ColSpan != null)
			{
				return element.Owner.Table.ColSpan.Value;
			}

			return 1;
		}

		public static int GetRowSpan(TaggedElement element)
		{
			if (element.Owner?.Table?.RowSpan != null)
			{
				return element.Owner.Table.RowSpan.Value;
			}

			return 1;
		}

		/// <summary>
		/// Null when Owner, Table or the scope itself is missing, and GetRelatedCells then returns
		/// null.
		/// </summary>
		public static TableScopeTypes.TableScope? GetTableScope(TaggedElement element)
		{
			return element.Owner?.Table?.Scope;
		}

		/// <summary>
		/// Two passes. The first takes the grid width as the largest sum of column spans over the
		/// TH and TD cells of a single row. The second places each cell at the first free slot of
		/// its row and marks the slots its spans cover, so later rows skip columns held by row
		/// spans from above. Each cell is stored only in its top-left slot.
		/// </summary>
		public static TaggedElement[,] BuildCellGrid(TaggedElement table, SymbolFilter roleMap)
		{
			TaggedElement[] array = GetTableRows(table, roleMap);
			int num = 0;
			IEnumerator<StructureKid> enumerator;
			foreach (TaggedElement row in array)
			{
				int num2 = 0;
				enumerator = row.Kids.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						StructureKid current = enumerator.Current;
						if (current.IsGrouping())
						{
							TaggedElement cell = (TaggedElement)current;
							string text = ResolveRoleOrNull(cell, roleMap);
							if (string.Equals("TH", text) || string.Equals("TD", text))
							{
								int num3 = GetColumnSpan(cell);
								num2 += num3;
							}
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}

				if (num2 > num)
				{
					num = num2;
				}
			}

			TaggedElement[,] array2 = new TaggedElement[array.Length, num];
			bool[,] array3 = new bool[array.Length, num];
			for (int k = 0; k < array.Length; k++)
			{
				TaggedElement row = array[k];
				// Worked case: row 0 holds A (row span 2) and B, and row 1 holds C, giving width
				// 2. A takes [0,0] and marks [1,0]; B takes [0,1]. Row 1 starts at column 1
				// because [1,0] is taken, so C takes [1,1].
				int num4 = FindFreeColumn(array3, k, 0);
				enumerator = row.Kids.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						StructureKid current2 = enumerator.Current;
						if (current2.IsGrouping())
						{
							TaggedElement cell = (TaggedElement)current2;
							string text2 = ResolveRoleOrNull(cell, roleMap);
							if (string.Equals("TH", text2) || string.Equals("TD", text2))
							{
								// -1 means the row has no free column left, and the rest of its
								// cells are dropped.
								if (num4 < 0)
								{
									break;
								}

								array2[k, num4] = cell;
								int num5 = GetColumnSpan(cell);
								int num6 = GetRowSpan(cell);
								// Both loops clip spans at the grid edges, so a span larger than
								// the grid cannot index past it.
								for (int l = 0; l < num5 && num4 + l < num; l++)
								{
									for (int m = 0; m < num6 && k + m < array.Length; m++)
									{
										array3[k + m, num4 + l] = true;
									}
								}

								if (num4 + num5 - 1 < num - 1)
								{
									num4 = FindFreeColumn(array3, k, num4 + 1);
								}
							}
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}

			return array2;
		}

		/// <summary>
		/// Returns the first unmarked column at or after startColumn in the given row, or -1 when
		/// every such column is marked.
		/// </summary>
		private static int FindFreeColumn(bool[,] occupied, int row, int startColumn)
		{
			for (int i = startColumn; i < occupied.GetLength(1); i++)
			{
				if (!occupied[row, i])
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Collects TR rows lying directly under a "Table", or one level down inside Head, Body or
		/// Foot groups, in document order. It returns an empty array when the table's filtered role
		/// is not "Table".
		/// </summary>
		public static TaggedElement[] GetTableRows(TaggedElement table, SymbolFilter roleMap)
		{
			List<TaggedElement> list = new List<TaggedElement>();
			string text = ResolveRoleOrNull(table, roleMap);
			if (string.Equals("Table", text))
			{
				IEnumerator<StructureKid> enumerator = table.Kids.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						StructureKid current = enumerator.Current;
						if (current.IsGrouping())
						{
							TaggedElement child = (TaggedElement)current;
							string text2 = ResolveRoleOrNull(child, roleMap);
							if (string.Equals("TR", text2))
							{
								list.Add(child);
							}
							else if (string.Equals("Head", text2) || string.Equals("Body", text2) || string.Equals("Foot", text2))
							{
								IEnumerator<StructureKid> enumerator2 = child.Kids.GetEnumerator();
								try
								{
									while (enumerator2.MoveNext())
									{
										// Every kid of a Head, Body or Foot group is cast
										// directly, so such a group must contain only
										// TaggedElement kids; a row is kept when its filtered role
										// equals the looked-up string.
										TaggedElement row = (TaggedElement)enumerator2.Current;
										string text3 = ResolveRoleOrNull(row, roleMap);
										if (string.Equals(StringLookup.GetMessage(~1991359541 ^ -1991354154), text3))
										{
											list.Add(row);
										}
									}
								}
								finally
								{
									if (enumerator2 != null)
									{
										enumerator2.Dispose();
									}
								}
							}
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}

			return list.ToArray();
		}
	}
}
