/*
 * Classifies structure-tree elements by role and walks the tree to find related elements, text,
 * pages, boxes and table cells. Every role test first resolves an element's Lang value through the
 * name map returned by SymbolFilter.MapMemberNames. It then checks the result against seven static
 * string sets, which are filled once when the type is first used. The sibling, descendant and
 * ancestor searches skip over kids whose resolved role equals a fixed name and search inside them
 * instead. The page and bounding-box routines recurse through grouping kids and read page data
 * from marked-content references and annotation holders. The table routines lay the cells out on a
 * row-by-column grid before answering questions about neighbouring cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Annotations.Core;
using App.Errors;
using PdfReport;
using Document.Holders;
using Document.Model;
using DocumentHost;
using Geometry6;
using MarkedContentModel;
using MarkedContentRefs;
using AnnotationHolders;
using PageObjects2;
using Pdf.FormXObjects2;
using Pdf.StructureTree;
using PdfPageTree;
using SymbolNames;
using Tagging;
using StructureTrees;
using StructureKids;

namespace TaggedStructure
{
	internal static class StructureTreeHelper
	{
		/// <summary>
		/// Resolved role names count as valid only if they are in this set. GetValidRole, and so
		/// every Is*Element check, returns null or false for any name outside it.
		/// </summary>
		private static readonly HashSet<string> StandardRoles;
		/// <summary>
		/// The six category sets below are consulted only through the matching Is*Role methods.
		/// They are never changed after the static constructor runs.
		/// </summary>
		private static readonly HashSet<string> BlockRoles;
		private static readonly HashSet<string> TableRoles;
		private static readonly HashSet<string> ListRoles;
		private static readonly HashSet<string> SpanRoles;
		private static readonly HashSet<string> FigureRoles;
		private static readonly HashSet<string> SectionRoles;

		/// <summary>
		/// Runs once, before the first use of any member, so every lookup below sees fully filled
		/// sets. Each entry is a string fetched from ResourceKeyProvider.StringLookup by a computed
		/// integer key.
		/// </summary>
		static StructureTreeHelper()
		{
			// HashSet<string> with the default comparer matches names exactly and
			// case-sensitively, so a role must be spelled exactly as stored to count.
			StandardRoles = new HashSet<string>();
			BlockRoles = new HashSet<string>();
			TableRoles = new HashSet<string>();
			ListRoles = new HashSet<string>();
			SpanRoles = new HashSet<string>();
			FigureRoles = new HashSet<string>();
			SectionRoles = new HashSet<string>();
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66060113));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660630400));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-945776409 - 1373226185) ^ 1975962884));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1193642720 >> 1 ^ 596828118));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856051207));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863460065));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-276810977 ^ 1803341614 ^ -2063799637));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294648651));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008828421));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299179577));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515389394));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364802079));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(2008830229 ^ 2008833597));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88766475));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064996872));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545248));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-882225382 + -308846967) ^ -1191070621));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878259510));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196002721));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630138868));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(907449419 ^ 907447725));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634089151));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-690498135 >> 4 ^ -43162442));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768088299));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(630144462 ^ 630138736));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634089383));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100099041));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102322872));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1102317166 ^ -1102322838));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233155618));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1725999173));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1703085545 ^ 1703092059));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190729));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717696345));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1726001831 ^ 1725999315));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1879865947 ^ -1879854195));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233156542));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-2037967027 ^ -2037969599));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1610995668 ^ 1610993368));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412099523));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547781577));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127466808));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999666415));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1197844854 ^ 1197847122));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1364795475 ^ -1364802413));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-168483380 ^ 1515056024 ^ -1346841246));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1683444865 ^ 1683443194));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626509046));
			StandardRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693334518));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127467212));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169231900));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410701503));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103119106));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(958177326 ^ 958183794));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545376));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2005993425));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(19600124 + 673036581) ^ 692639225));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2059030064 - -1138841798) ^ -1097089810));
			BlockRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1690824579 ^ 149219440 ^ 1814240703));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1878257406 ^ 1878254038));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673367064));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(381242472 ^ 381244888));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1113701143 << 3 ^ 319668480));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626508960));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596778740));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(2039380640 >> 4 ^ 127467130));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1046580420 ^ -1046583034));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-706963785 - 10735150) ^ -717696657));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358979899));
			TableRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190569));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(165318450 ^ 165320064));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1169230428 ^ -1169231878));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999666251));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-288080864 ^ -288086444));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1442293928 << 2 ^ -1474204856));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-413872768 ^ -413870896));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190683));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-768082205 ^ -768088081));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383190541));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(856053595 ^ 856050815));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(1469626433)) ^ -1469620781));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-434567681 + -1416440918) ^ -1851014341));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88767273));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-714990286 + 2100243715) ^ 1385255179));
			ListRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369626355));
			SpanRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587825781));
			SpanRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66060193));
			SpanRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1245591812 << 3 ^ 1374802346));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-634090683 ^ -634089405));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(357414664 ^ 357412278));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(701625477)) ^ -701624217));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-483633689 ^ -483635425));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(641389980 ^ 641388368));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1529403933 ^ 1529397503));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-985358134 + 179921555) ^ -805430597));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-1859469589 << 5 ^ 626509818));
			FigureRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670105035));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424696490));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-882737605 << 6 ^ -660629656));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369626741));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103119392));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-999663717 ^ -999666085));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(744561591 ^ 744555135));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(-66053687 ^ -66060263));
			SectionRoles.Add(ResourceKeyProvider.StringLookup.GetMessage(~-1058987069 ^ 1058981382));
		}

		/// <summary>
		/// Resolves the role through the map and keeps it only if it is in StandardRoles. Otherwise
		/// it returns null, which callers treat as "no usable role".
		/// </summary>
		public static string GetValidRole(IDocument element, SymbolFilter filter)
		{
			string role = ResolveRoleChain(element, filter);
			if (!IsPlaceholderRole(role))
			{
				return null;
			}
			return role;
		}

		/// <summary>
		/// Follows the role map starting from element.Lang. Given A→B, B→C with C unmapped, the
		/// result is C. The walk stops early at the first name that is in StandardRoles. With a
		/// cycle A→B, B→A, it reaches A again, fails to add A to visited, and returns A.
		/// </summary>
		public static string ResolveRoleChain(IDocument element, SymbolFilter filter)
		{
			if (IsPlaceholderRole(element.Lang))
			{
				return element.Lang;
			}
			if (filter == null)
			{
				return element.Lang;
			}
			// The map is fetched again on every call, so a change in the filter shows up at once.
			// A null filter has already returned above.
			Dictionary<string, string> roleMap = filter.MapMemberNames();
			if (!roleMap.ContainsKey(element.Lang))
			{
				return element.Lang;
			}
			string role = roleMap[element.Lang];
			// The starting name is seeded so that a chain leading straight back to it is seen as a
			// revisit.
			HashSet<string> visited = new HashSet<string> { element.Lang };
			while (!IsPlaceholderRole(role) && roleMap.ContainsKey(role))
			{
				// An entry that maps a name to itself, or a chain that comes back to a name already
				// seen, ends the walk on that name instead of looping forever.
				if (string.Equals(roleMap[role], role, StringComparison.Ordinal) || !visited.Add(role))
				{
					return role;
				}
				role = roleMap[role];
			}
			return role;
		}

		/// <summary>
		/// True only when the resolved role is in StandardRoles and also equals one of six fixed
		/// names. A null role always gives false.
		/// </summary>
		public static bool IsContainerElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			if (role == null)
			{
				return false;
			}
			// Comparisons are ordinal, so a difference in letter case stops a match.
			return string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843493397), StringComparison.Ordinal)
				|| string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(-230858528 ^ -230852272), StringComparison.Ordinal)
				|| string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600304459), StringComparison.Ordinal)
				|| string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(2084335713 ^ 2084333985), StringComparison.Ordinal)
				|| string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100098265), StringComparison.Ordinal)
				|| string.Equals(role, ResourceKeyProvider.StringLookup.GetMessage(-7660030 >> 1 ^ -3828015), StringComparison.Ordinal);
		}

		/// <summary>
		/// Unlike ResolveRoleChain, this uses the IsValidTagName pattern as its test and not
		/// StandardRoles. Along the map chain it keeps the last name that matches the pattern. With
		/// X→Y→Z, where Y matches and Z does not, the result stays Y.
		/// </summary>
		public static string ResolveStandardRole(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1064985616));
			}
			// A Lang value already in StandardRoles gives null here rather than being returned.
			if (IsPlaceholderRole(element.Lang))
			{
				return null;
			}
			// A Lang value that matches the pattern is returned as it is, and the map is never
			// consulted.
			if (IsValidTagName(element.Lang))
			{
				return element.Lang;
			}
			if (filter == null)
			{
				return null;
			}
			Dictionary<string, string> roleMap = filter.MapMemberNames();
			if (!roleMap.ContainsKey(element.Lang))
			{
				if (IsValidTagName(element.Lang))
				{
					return element.Lang;
				}
				return null;
			}
			string role = roleMap[element.Lang];
			// The first mapped value is the starting candidate. If it fails the pattern, result
			// starts as null and only a later matching name along the chain can replace it.
			string result = IsValidTagName(role) ? role : null;
			HashSet<string> visited = new HashSet<string> { element.Lang };
			// The walk ends when the current name has no entry in the map. The last matching name
			// found so far is then returned.
			while (roleMap.ContainsKey(role))
			{
				// If the chain comes back to the first mapped value or to any name already passed,
				// the map has a cycle, and the whole resolution is treated as having no result.
				if (string.Equals(roleMap[role], roleMap[element.Lang], StringComparison.Ordinal) || !visited.Add(role))
				{
					return null;
				}
				role = roleMap[role];
				if (IsValidTagName(role))
				{
					result = role;
				}
			}
			return result;
		}

		/// <summary>
		/// Joins text depth-first in kid order. Grouping kids recurse, and marked-content
		/// references add the Unicode text of the content they point to. Kids of any other kind add
		/// nothing.
		/// </summary>
		public static string ExtractTextContent(TaggedElement element)
		{
			string text = string.Empty;
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement child = kid as TaggedElement;
					text += ExtractTextContent(child);
				}
				else if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = kid as MarkedContentRef;
					// A fresh PageDocument is built for each reference, and the page is located by
					// the index the reference carries.
					PageDocument pageDocument = new PageDocument(element.Document);
					var page = pageDocument.Pages[contentRef.Page.Index];
					var owner = page.GetOwner();
					IMarkedContent markedContent = owner.FindMarkedContent(contentRef);
					// Adding null to a string appends nothing, so content that cannot be found
					// leaves the text unchanged.
					text += markedContent != null ? markedContent.UnicodeText : null;
				}
			}
			return text;
		}

		/// <summary>
		/// The pattern comes from the string lookup. Regex.Match throws ArgumentNullException for a
		/// null tag name.
		/// </summary>
		public static bool IsValidTagName(string tagName)
		{
			Match match = Regex.Match(tagName, ResourceKeyProvider.StringLookup.GetMessage(~358974012 ^ -358969223));
			return match.Success;
		}

		/// <summary>
		/// Each of these checks resolves the role through GetValidRole, so it is false for names
		/// outside StandardRoles, and then tests membership in one category set.
		/// </summary>
		public static bool IsTableElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			return role != null && IsTableRole(role);
		}

		public static bool IsListElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			return role != null && IsListRole(role);
		}

		public static bool IsSectionElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			return role != null && IsSectionRole(role);
		}

		public static bool IsBlockElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			return role != null && IsBlockRole(role);
		}

		public static bool IsSpanElement(TaggedElement element, SymbolFilter filter)
		{
			string role = GetValidRole(element, filter);
			return role != null && IsSpanRole(role);
		}

		/// <summary>
		/// Plain set lookups on the exact name, without any map resolution. Callers pass an already
		/// resolved role.
		/// </summary>
		public static bool IsTableRole(string role)
		{
			return TableRoles.Contains(role);
		}

		public static bool IsBlockRole(string role)
		{
			return BlockRoles.Contains(role);
		}

		public static bool IsListRole(string role)
		{
			return ListRoles.Contains(role);
		}

		public static bool IsSpanRole(string role)
		{
			return SpanRoles.Contains(role);
		}

		/// <summary>
		/// Despite its name, this tests membership in StandardRoles. It is the gate used by
		/// ResolveRoleChain and GetValidRole.
		/// </summary>
		public static bool IsPlaceholderRole(string role)
		{
			return StandardRoles.Contains(role);
		}

		public static bool IsFigureRole(string role)
		{
			return FigureRoles.Contains(role);
		}

		public static bool IsSectionRole(string role)
		{
			return SectionRoles.Contains(role);
		}

		/// <summary>
		/// Climbs past every ancestor whose resolved role equals one fixed name and stops at the
		/// first one that does not.
		/// </summary>
		public static TaggedElement FindParentSection(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(-1383189143 ^ -1383147327));
			}
			IDocumentHolder parent = element.Parent;
			// ResolveRoleChain is used here rather than GetValidRole, so ancestors whose role lies
			// outside StandardRoles are still compared by their mapped name.
			while (parent is TaggedElement tagged && string.Equals(ResolveRoleChain(tagged, filter), ResourceKeyProvider.StringLookup.GetMessage(424695170 ^ 424693658), StringComparison.Ordinal))
			{
				parent = tagged.Parent;
			}
			// Reaching the tree root means no qualifying ancestor exists, so null is returned. A
			// parent of any other non-TaggedElement type also gives null through the "as" cast.
			if (parent is StructureElement)
			{
				return null;
			}
			return parent as TaggedElement;
		}

		/// <summary>
		/// Returns the first kid, in order, whose resolved role is not the fixed name. Kids that do
		/// carry that name are searched recursively, and the search moves on if they yield nothing.
		/// </summary>
		public static TaggedElement FindFirstDescendantOfRole(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(2057200209 ^ 2057211897));
			}
			if (element.Kids.Count == 0)
			{
				return null;
			}
			foreach (StructureKid kid in element.Kids)
			{
				TaggedElement child = kid as TaggedElement;
				// The whole search stops at the first kid that is not a TaggedElement, even if
				// later kids are elements.
				if (child == null)
				{
					return null;
				}
				// A matching kid with no usable descendant does not end the loop. The next kid is
				// tried instead.
				if (string.Equals(ResolveRoleChain(child, filter), ResourceKeyProvider.StringLookup.GetMessage(-863454169 ^ -863459777), StringComparison.Ordinal))
				{
					TaggedElement found = FindFirstDescendantOfRole(child, filter);
					if (found != null)
					{
						return found;
					}
				}
				else
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the next element after this one in document order, searching into kids that carry
		/// the fixed role by way of FindFirstDescendantOfRole.
		/// </summary>
		public static TaggedElement FindNextSiblingOfRole(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1427722943 + -15620966) ^ 1412045553));
			}
			IDocumentHolder parent = element.Parent;
			// At the top level the search scans the root's later kids directly.
			if (parent is StructureElement)
			{
				StructureElement root = (StructureElement)element.Parent;
				int index = root.Kids.IndexOf(element);
				for (int i = index + 1; i < root.Kids.Count; i++)
				{
					StructureKid kid = root.Kids[i];
					if (kid.IsGrouping())
					{
						TaggedElement candidate = (TaggedElement)kid;
						// A candidate with the fixed role is replaced by its first qualifying
						// descendant. If that yields null, the loop moves to the next kid.
						if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(-1961573098 ^ -75512985 ^ 1886067817), StringComparison.Ordinal))
						{
							candidate = FindFirstDescendantOfRole(candidate, filter);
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
				// When the parent itself has the fixed role, running past its last kid continues
				// the search after the parent. This is done by recursing with the parent as the
				// element.
				if (string.Equals(ResolveRoleChain(parentElement, filter), ResourceKeyProvider.StringLookup.GetMessage(1799185226 ^ 1799190866), StringComparison.Ordinal))
				{
					int index = parentElement.Kids.IndexOf(element);
					TaggedElement next = FindNextInKids(parentElement, index, filter);
					if (next == null)
					{
						return FindNextSiblingOfRole(parentElement, filter);
					}
					return next;
				}
				else
				{
					// Under any other parent, the search stays inside that parent's later kids and
					// returns null when they run out.
					int index = parentElement.Kids.IndexOf(element);
					return FindNextInKids(parentElement, index, filter);
				}
			}
			return null;
		}

		/// <summary>
		/// Scans parent.Kids from index + 1 forward. With index = 2 and five kids, positions 3 and
		/// 4 are tried. Non-grouping kids are skipped.
		/// </summary>
		private static TaggedElement FindNextInKids(TaggedElement parent, int index, SymbolFilter filter)
		{
			for (int i = index + 1; i < parent.Kids.Count; i++)
			{
				StructureKid kid = parent.Kids[i];
				if (kid.IsGrouping())
				{
					TaggedElement candidate = (TaggedElement)kid;
					if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(-682392722 ^ -682387082), StringComparison.Ordinal))
					{
						candidate = FindFirstDescendantOfRole(candidate, filter);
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
		/// Works like FindNextSiblingOfRole but starts from a caller-supplied position and reports
		/// where the hit was found through foundIndex. foundIndex is -1 when nothing is found.
		/// </summary>
		public static TaggedElement FindNextSiblingWithIndex(int index, TaggedElement element, SymbolFilter filter, out int foundIndex)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(2028619774 ^ 2028644950));
			}
			IDocumentHolder parent = element.Parent;
			if (parent is StructureElement)
			{
				StructureElement root = (StructureElement)element.Parent;
				// The position comes from the caller, not from IndexOf, so it must be the
				// element's real index among the root's kids.
				for (int i = index + 1; i < root.Kids.Count; i++)
				{
					StructureKid kid = root.Kids[i];
					if (kid.IsGrouping())
					{
						TaggedElement candidate = (TaggedElement)kid;
						if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(~-1701551257 ^ 1701545600), StringComparison.Ordinal))
						{
							candidate = FindFirstDescendantOfRole(candidate, filter);
							if (candidate != null)
							{
								foundIndex = 0;
							}
							else
							{
								foundIndex = -1;
							}
						}
						else
						{
							// For a direct hit, foundIndex is the kid's position in the root's kid
							// list.
							foundIndex = i;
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
				if (string.Equals(ResolveRoleChain(parentElement, filter), ResourceKeyProvider.StringLookup.GetMessage(-1299182049 ^ -1299180537), StringComparison.Ordinal))
				{
					int nextIndex;
					TaggedElement next = FindNextInKidsWithIndex(parentElement, index, filter, out nextIndex);
					if (next == null)
					{
						// The parent's own position among the grandparent's kids is passed on, so
						// the search resumes after the parent.
						IDocumentHolder grandParent = parentElement.Parent;
						int parentIndex = grandParent is StructureElement ? ((StructureElement)grandParent).Kids.IndexOf(parentElement) : ((TaggedElement)grandParent).Kids.IndexOf(parentElement);
						return FindNextSiblingWithIndex(parentIndex, parentElement, filter, out foundIndex);
					}
					foundIndex = nextIndex;
					return next;
				}
				// Under a parent without the fixed role, the search and its index report are left
				// entirely to the helper.
				return FindNextInKidsWithIndex(parentElement, index, filter, out foundIndex);
			}
			foundIndex = -1;
			return null;
		}

		/// <summary>
		/// Same scan as FindNextInKids, but it also records the matching kid's position, or -1 when
		/// the end of the list is reached.
		/// </summary>
		private static TaggedElement FindNextInKidsWithIndex(TaggedElement parent, int index, SymbolFilter filter, out int foundIndex)
		{
			for (int i = index + 1; i < parent.Kids.Count; i++)
			{
				StructureKid kid = parent.Kids[i];
				if (kid.IsGrouping())
				{
					TaggedElement candidate = (TaggedElement)kid;
					if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(693332092 ^ 693334628), StringComparison.Ordinal))
					{
						candidate = FindFirstDescendantOfRole(candidate, filter);
					}
					if (candidate != null)
					{
						foundIndex = i;
						return candidate;
					}
				}
			}
			foundIndex = -1;
			return null;
		}

		/// <summary>
		/// Mirror of FindNextSiblingOfRole that scans backwards. Kids with the fixed role are
		/// searched through FindLastDescendantOfRole.
		/// </summary>
		public static TaggedElement FindPreviousSiblingOfRole(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(-144739191 << 6 ^ -673329176));
			}
			IDocumentHolder parent = element.Parent;
			if (parent is StructureElement)
			{
				StructureElement root = (StructureElement)element.Parent;
				int index = root.Kids.IndexOf(element);
				for (int i = index - 1; i >= 0; i--)
				{
					StructureKid kid = root.Kids[i];
					if (kid.IsGrouping())
					{
						TaggedElement candidate = (TaggedElement)kid;
						if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(-1129528208 ^ -1129521560), StringComparison.Ordinal))
						{
							// When moving backwards, the last qualifying descendant is the nearest
							// one to the starting element.
							candidate = FindLastDescendantOfRole(candidate, filter);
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
				if (string.Equals(ResolveRoleChain(parentElement, filter), ResourceKeyProvider.StringLookup.GetMessage(1587827983 ^ 1587826455), StringComparison.Ordinal))
				{
					int index = parentElement.Kids.IndexOf(element);
					TaggedElement previous = FindPreviousInKids(parentElement, index, filter);
					if (previous == null)
					{
						// Running out of earlier kids under a parent with the fixed role continues
						// the search before the parent.
						return FindPreviousSiblingOfRole(parentElement, filter);
					}
					return previous;
				}
				else
				{
					int index = parentElement.Kids.IndexOf(element);
					return FindPreviousInKids(parentElement, index, filter);
				}
			}
			return null;
		}

		/// <summary>
		/// Scans from index - 1 down to 0. An index of 0 makes the loop run zero times and return
		/// null.
		/// </summary>
		private static TaggedElement FindPreviousInKids(TaggedElement parent, int index, SymbolFilter filter)
		{
			for (int i = index - 1; i >= 0; i--)
			{
				StructureKid kid = parent.Kids[i];
				if (kid.IsGrouping())
				{
					TaggedElement candidate = (TaggedElement)kid;
					if (string.Equals(ResolveRoleChain(candidate, filter), ResourceKeyProvider.StringLookup.GetMessage(-1515396042 ^ -1515389394), StringComparison.Ordinal))
					{
						candidate = FindLastDescendantOfRole(candidate, filter);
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
		/// Backward counterpart of FindFirstDescendantOfRole. It returns the last kid whose
		/// resolved role is not the fixed name and recurses into kids that have it.
		/// </summary>
		public static TaggedElement FindLastDescendantOfRole(TaggedElement element, SymbolFilter filter)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(-1049602413 ^ -1049576645));
			}
			if (element.Kids.Count == 0)
			{
				return null;
			}
			for (int i = element.Kids.Count - 1; i >= 0; i--)
			{
				StructureKid kid = element.Kids[i];
				TaggedElement child = kid as TaggedElement;
				if (child == null)
				{
					// As in the forward search, the first non-TaggedElement met from the end stops
					// the whole search.
					return null;
				}
				if (string.Equals(ResolveRoleChain(child, filter), ResourceKeyProvider.StringLookup.GetMessage(~88760738 ^ -88767419), StringComparison.Ordinal))
				{
					TaggedElement found = FindLastDescendantOfRole(child, filter);
					if (found != null)
					{
						return found;
					}
				}
				else
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Gathers the distinct page indexes touched by the subtree. Duplicates collapse in the
		/// set, and HashSet does not guarantee the order of the returned array.
		/// </summary>
		public static int[] CollectPageIndexes(TaggedElement element)
		{
			HashSet<int> pageIndexes = new HashSet<int>();
			CollectPageIndexesInto(element, pageIndexes);
			return pageIndexes.ToArray();
		}

		/// <summary>
		/// Marked-content references and annotation holders without a page add nothing. Grouping
		/// kids recurse into the same shared set.
		/// </summary>
		private static void CollectPageIndexesInto(TaggedElement element, HashSet<int> pageIndexes)
		{
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					CollectPageIndexesInto(kid as TaggedElement, pageIndexes);
				}
				else if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = (MarkedContentRef)kid;
					if (contentRef.Page != null)
					{
						pageIndexes.Add(contentRef.Page.Index);
					}
				}
				else if (kid.HasPlacement())
				{
					AnnotationHolder annotation = (AnnotationHolder)kid;
					if (annotation.Page != null)
					{
						pageIndexes.Add(annotation.Page.Index);
					}
				}
			}
		}

		/// <summary>
		/// Depth-first search for the first kid that carries a page. It returns -1 when the subtree
		/// has none.
		/// </summary>
		public static int FindFirstPageIndex(TaggedElement element)
		{
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					int pageIndex = FindFirstPageIndex(kid as TaggedElement);
					// A child subtree without any page yields -1, so the search continues with the
					// next sibling instead of returning.
					if (pageIndex <= -1)
					{
						continue;
					}
					return pageIndex;
				}
				if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = (MarkedContentRef)kid;
					if (contentRef.Page == null)
					{
						continue;
					}
					return contentRef.Page.Index;
				}
				if (kid.HasPlacement())
				{
					AnnotationHolder annotation = (AnnotationHolder)kid;
					if (annotation.Page != null)
					{
						return annotation.Page.Index;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// The page of the first content found is the reference. Every kid, nested ones included,
		/// must resolve to that same page index.
		/// </summary>
		public static bool IsSinglePage(TaggedElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-468464247 + -1631632026) ^ -2100035829));
			}
			int firstPage = FindFirstPageIndex(element);
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement child = (TaggedElement)kid;
					// Nested elements are checked in full by IsWhollyOnPage against the same
					// reference page.
					if (IsWhollyOnPage(child, firstPage))
					{
						continue;
					}
					return false;
				}
				if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = (MarkedContentRef)kid;
					// Marked content without a page falls back to the element's page.
					IPageObject page = contentRef.Page ?? element.Page;
					if (firstPage == page.Index)
					{
						continue;
					}
					return false;
				}
				if (kid.HasPlacement())
				{
					AnnotationHolder annotation = (AnnotationHolder)kid;
					int pageIndex;
					if (annotation.Page != null)
					{
						pageIndex = annotation.Page.Index;
					}
					else if (element.Page != null)
					{
						pageIndex = element.Page.Index;
					}
					else
					{
						throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(253858594 ^ -2024833641 ^ -2006001601));
					}
					if (firstPage != pageIndex)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Recursive check used by IsSinglePage. Kids without a page of their own borrow the
		/// element's page. If neither is present, a PageException is thrown.
		/// </summary>
		private static bool IsWhollyOnPage(TaggedElement element, int pageIndex)
		{
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement child = (TaggedElement)kid;
					if (IsWhollyOnPage(child, pageIndex))
					{
						continue;
					}
					return false;
				}
				if (kid.HasPlacement())
				{
					AnnotationHolder annotation = (AnnotationHolder)kid;
					PdfPage page = annotation.Page ?? element.Page;
					// A missing page is treated as an error here, not as a mismatch.
					if (page == null)
					{
						throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(1064995256 ^ 1065008976));
					}
					if (pageIndex == page.Index)
					{
						continue;
					}
					return false;
				}
				if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = (MarkedContentRef)kid;
					IPageObject page = contentRef.Page ?? element.Page;
					if (page == null)
					{
						throw new PageException(ResourceKeyProvider.StringLookup.GetMessage(311347596 ^ 311361380));
					}
					if (pageIndex != page.Index)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the union of boxes for every kid on the given page. It returns null when nothing
		/// in the subtree lies on that page or has a box.
		/// </summary>
		public static Rectangle2 GetBoundingBox(TaggedElement element, int pageIndex, PdfFiles.IPdfFile document)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(1410695589 ^ 1410690989));
			}
			Rectangle2 box = null;
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					Rectangle2 childBox = GetBoundingBox(kid as TaggedElement, pageIndex, document);
					if (childBox != null)
					{
						// Merge followed by Union still gives a box covering both the current box
						// and the child's box. A null current box simply takes the child's box.
						box = Union(Merge(box, childBox), box);
					}
				}
				else if (kid.IsNonStructural())
				{
					MarkedContentRef contentRef = (MarkedContentRef)kid;
					IPageObject page = contentRef.Page ?? element.Page;
					if (page.Index == pageIndex)
					{
						// References that carry a page or a stream owner are resolved by
						// GetElementBox. Otherwise the content is looked up by ID on the page
						// chosen above.
						IMarkedContent markedContent = contentRef.Page != null || contentRef.GetStreamOwner() != null ? GetElementBox(contentRef, document) : document.Pages[page.Index].GetOwner().FindMarkedContent(contentRef.ID);
						if (markedContent != null)
						{
							// The content's own bounding box is preferred. The bounds from
							// GetBounds are used only when no bounding box is available.
							if (markedContent.GetBoundingBox() != null)
							{
								box = Union(markedContent.GetBoundingBox(), box);
							}
							else if (markedContent.GetBounds() != null)
							{
								box = Union(Merge(markedContent.GetBounds().Bounds(), box), box);
							}
						}
					}
				}
				else if (kid.HasPlacement())
				{
					AnnotationHolder annotation = (AnnotationHolder)kid;
					int annotationPage;
					if (annotation.Page != null)
					{
						annotationPage = annotation.Page.Index;
					}
					else
					{
						// An annotation without a page takes the page of its parent, which is cast
						// to TaggedElement.
						TaggedElement owner = (TaggedElement)annotation.Parent;
						annotationPage = owner.Page.Index;
					}
					if (pageIndex == annotationPage)
					{
						// If getting the annotation or its rectangle throws
						// NotImplementedException, that annotation is left out of the box and the
						// loop goes on.
						try
						{
							AnnotationBase annot = annotation.GetAnnotation() as AnnotationBase;
							if (annot != null)
							{
								box = Union(new Rectangle2(annot.GetRect()), box);
							}
						}
						catch (NotImplementedException)
						{
						}
					}
				}
			}
			return box;
		}

		/// <summary>
		/// Finds the marked content a reference points to, searching either the owning stream or
		/// the referenced page by the reference's ID.
		/// </summary>
		public static IMarkedContent GetElementBox(MarkedContentRef contentRef, PdfFiles.IPdfFile document)
		{
			if (contentRef == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(1670110447 ^ 1670066943));
			}
			if (document == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(1547788197 ^ 1547809215));
			}
			if (contentRef.GetStreamOwner() != null)
			{
				// For a FormXObject owner, the content is searched inside that form's own stream
				// by MCID.
				if (contentRef.GetStreamOwner() is FormXObject)
				{
					ContentHolder contentHolder = new ContentHolder(contentRef.GetStreamOwner() as FormXObject);
					var content = contentHolder.Content();
					return content.FindByMcid(contentRef.ID);
				}
				// A stream owner of any other type is rejected with NotSupportedException.
				throw new NotSupportedException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(-(233158382)) ^ -233142256));
			}
			// Without a stream owner the reference's page is used, so contentRef.Page must be set
			// here.
			var page = document.Pages[contentRef.Page.Index];
			var owner = page.GetOwner();
			return owner.FindMarkedContent(contentRef.ID);
		}

		/// <summary>
		/// Returns the smallest rectangle covering both inputs, or whichever one is non-null. Two
		/// null inputs give null.
		/// </summary>
		private static Rectangle2 Union(Rectangle2 first, Rectangle2 second)
		{
			if (first == null && second == null)
			{
				return null;
			}
			if (first == null)
			{
				return second;
			}
			if (second == null)
			{
				return first;
			}
			// Takes the smaller left and top and the larger right and bottom. For (0,0,10,10) and
			// (5,5,20,8), the result is (0,0,20,10).
			double left = Math.Min(first.GetLeft(), second.GetLeft());
			double top = Math.Min(first.GetTop(), second.GetTop());
			double right = Math.Max(first.GetRight(), second.GetRight());
			double bottom = Math.Max(first.GetBottom(), second.GetBottom());
			return new Rectangle2(left, top, right, bottom);
		}

		/// <summary>
		/// True only if the owner, its layout and the placement value are all present and the
		/// placement is Block. Any missing level gives false.
		/// </summary>
		public static bool IsBlockPlacement(TaggedElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(unchecked(2093916543 - -1831421628) ^ -369687149));
			}
			return element.Owner != null && element.Owner.Layout != null && element.Owner.Layout.Placement.HasValue && element.Owner.Layout.Placement.GetValueOrDefault() == PlacementTypes.PlacementKind.Block;
		}

		/// <summary>
		/// Same null-safe chain as IsBlockPlacement, but it tests for Inline placement.
		/// </summary>
		public static bool IsInlinePlacement(TaggedElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException(ResourceKeyProvider.StringLookup.GetMessage(1874089797 ^ 1874115309));
			}
			return element.Owner != null && element.Owner.Layout != null && element.Owner.Layout.Placement.HasValue && element.Owner.Layout.Placement.GetValueOrDefault() == PlacementTypes.PlacementKind.Inline;
		}

		/// <summary>
		/// Walks up the chain of TaggedElement parents, starting from the element itself. A null
		/// element gives false.
		/// </summary>
		public static bool HasDocumentAncestor(TaggedElement element)
		{
			for (TaggedElement current = element; current != null; current = current.Parent as TaggedElement)
			{
				// The walk ends at the first parent that is not a TaggedElement. Only a
				// StructureElement parent gives true.
				if (current.Parent is StructureElement)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the other argument when one is null. Otherwise it delegates to Union, so two
		/// nulls give null.
		/// </summary>
		private static Rectangle2 Merge(Rectangle2 first, Rectangle2 second)
		{
			if (first == null)
			{
				return second;
			}
			if (second == null)
			{
				return first;
			}
			return Union(first, second);
		}

		/// <summary>
		/// Returns every distinct Lang value found on grouping kids anywhere under the info's kids.
		/// A null info gives an empty set.
		/// </summary>
		public static HashSet<string> CollectRoleNames(DocumentInfo info)
		{
			HashSet<string> roleNames = new HashSet<string>();
			if (info != null)
			{
				CollectRoleNamesInto(info.Kids, roleNames);
			}
			return roleNames;
		}

		/// <summary>
		/// Visits in pre-order, adding each element's Lang before its children's. Non-grouping kids
		/// are skipped.
		/// </summary>
		private static void CollectRoleNamesInto(StructureKidCollections.IKidCollection kids, HashSet<string> roleNames)
		{
			foreach (StructureKid kid in kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement child = (TaggedElement)kid;
					roleNames.Add(child.Lang);
					CollectRoleNamesInto(child.Kids, roleNames);
				}
			}
		}

		/// <summary>
		/// Returns the rows of a table in kid order. Rows are either direct kids with the row role
		/// or kids one level below one of three grouping roles. A table whose role does not match
		/// gives an empty array.
		/// </summary>
		public static TaggedElement[] GetTableRows(TaggedElement table, SymbolFilter filter)
		{
			List<TaggedElement> rows = new List<TaggedElement>();
			string tableRole = GetValidRole(table, filter);
			// GetValidRole is used, so a table whose role resolves outside StandardRoles yields no
			// rows.
			if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-1294655053 ^ -1294648563), tableRole, StringComparison.Ordinal))
			{
				foreach (StructureKid kid in table.Kids)
				{
					if (kid.IsGrouping())
					{
						TaggedElement child = (TaggedElement)kid;
						string childRole = GetValidRole(child, filter);
						// A direct kid with the row role is taken as a row.
						if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-1349093218 << 1 ^ 1596779040), childRole, StringComparison.Ordinal))
						{
							rows.Add(child);
						}
						else if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(unchecked(1038401977 - -1656262996) ^ -1600304651), childRole, StringComparison.Ordinal)
							|| string.Equals(ResourceKeyProvider.StringLookup.GetMessage(1983680229 ^ 1983681577), childRole, StringComparison.Ordinal)
							|| string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-550927378 ^ -550921972), childRole, StringComparison.Ordinal))
						{
							// Only one level inside each group is searched, and every kid there is
							// cast to TaggedElement.
							foreach (StructureKid groupKid in child.Kids)
							{
								TaggedElement row = (TaggedElement)groupKid;
								string rowRole = GetValidRole(row, filter);
								if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(~1991359541 ^ -1991354154), rowRole, StringComparison.Ordinal))
								{
									rows.Add(row);
								}
							}
						}
					}
				}
			}
			return rows.ToArray();
		}

		/// <summary>
		/// Lists the cells that follow the given cell along its row and/or column, depending on its
		/// table scope. It returns null when the cell's role, its scope or its enclosing table is
		/// missing.
		/// </summary>
		public static TaggedElement[] GetAdjacentCells(TaggedElement cell, SymbolFilter filter)
		{
			string role = GetValidRole(cell, filter);
			if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(unchecked(471406048 + -275397487) ^ 196001921), role, StringComparison.Ordinal))
			{
				// A cell without an owner or table attributes has no scope, so there is nothing to
				// relate it to.
				TableScopeTypes.TableScope? scope = GetTableScope(cell);
				if (scope.HasValue)
				{
					// The nearest ancestor whose valid role equals the table name is used. Null
					// means the cell is not inside a recognized table.
					TaggedElement table = FindAncestorByRole(cell, ResourceKeyProvider.StringLookup.GetMessage(118547707 ^ 118554181), filter);
					if (table != null)
					{
						List<TaggedElement> cells = new List<TaggedElement>();
						TaggedElement[,] grid = BuildCellGrid(table, filter);
						bool found = false;
						int column = 0;
						int row = 0;
						// The spans give the band of rows and columns the cell covers. Both
						// default to 1.
						int rowSpan = GetRowSpan(cell);
						int columnSpan = GetColumnSpan(cell);
						for (int i = 0; i < grid.GetLength(0); i++)
						{
							for (int j = 0; j < grid.GetLength(1); j++)
							{
								// Only cells scanned after the given cell count. For a cell at row
								// 1, column 0 with row scope and spans of 1, only cells in row 1
								// at columns 1 and up are added.
								if (found && grid[i, j] != null)
								{
									// The row band runs from the cell's row through row + rowSpan
									// - 1. Cells to the left of the cell's column are excluded.
									if ((scope.Value == TableScopeTypes.TableScope.Row || scope.Value == TableScopeTypes.TableScope.Both) && i >= row && i <= row + rowSpan - 1 && j > column)
									{
										cells.Add(grid[i, j]);
									}
									// The column band runs from the cell's column through column +
									// columnSpan - 1. Only rows below the cell are included.
									if ((scope.Value == TableScopeTypes.TableScope.Column || scope.Value == TableScopeTypes.TableScope.Both) && j >= column && j <= column + columnSpan - 1 && i > row)
									{
										cells.Add(grid[i, j]);
									}
								}
								// The test for the given cell comes after the adding step, so the
								// cell itself is never added. Identity is compared by reference.
								if (grid[i, j] != null && (object)cell == grid[i, j])
								{
									found = true;
									column = j;
									row = i;
								}
							}
						}
						return cells.ToArray();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Places each cell at the first free column in its row. Cells spanning several rows or
		/// columns mark every slot they cover as occupied, and only the top-left slot holds the
		/// cell.
		/// </summary>
		public static TaggedElement[,] BuildCellGrid(TaggedElement table, SymbolFilter filter)
		{
			TaggedElement[] rows = GetTableRows(table, filter);
			int columnCount = 0;
			// The grid width is the widest row's total column span. For rows with spans [2,1] and
			// [1,1,1], the width is 3.
			foreach (TaggedElement row in rows)
			{
				int rowWidth = 0;
				foreach (StructureKid kid in row.Kids)
				{
					if (kid.IsGrouping())
					{
						TaggedElement cell = (TaggedElement)kid;
						string cellRole = GetValidRole(cell, filter);
						if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-802159812 ^ -802154036), cellRole, StringComparison.Ordinal)
							|| string.Equals(ResourceKeyProvider.StringLookup.GetMessage(1070714489 ^ -1165978372 ^ -2058272673), cellRole, StringComparison.Ordinal))
						{
							rowWidth += GetColumnSpan(cell);
						}
					}
				}
				if (rowWidth > columnCount)
				{
					columnCount = rowWidth;
				}
			}
			// The grid holds the cells, and occupied tracks slots that earlier spans have claimed
			// in the current and later rows.
			TaggedElement[,] grid = new TaggedElement[rows.Length, columnCount];
			bool[,] occupied = new bool[rows.Length, columnCount];
			for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
			{
				TaggedElement row = rows[rowIndex];
				// Each row starts at its first column not already claimed by a row span from
				// above.
				int columnIndex = FindFreeColumn(occupied, rowIndex, 0);
				foreach (StructureKid kid in row.Kids)
				{
					if (kid.IsGrouping())
					{
						TaggedElement cell = (TaggedElement)kid;
						string cellRole = GetValidRole(cell, filter);
						if (string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-334706618 ^ -334703946), cellRole, StringComparison.Ordinal)
							|| string.Equals(ResourceKeyProvider.StringLookup.GetMessage(-2103121832 ^ -2103119230), cellRole, StringComparison.Ordinal))
						{
							grid[rowIndex, columnIndex] = cell;
							int columnSpan = GetColumnSpan(cell);
							int rowSpan = GetRowSpan(cell);
							// With a row span of 2 and a column span of 2 at (0,1), the slots
							// (0,1), (0,2), (1,1) and (1,2) all become occupied.
							for (int c = 0; c < columnSpan; c++)
							{
								for (int r = 0; r < rowSpan; r++)
								{
									occupied[rowIndex + r, columnIndex + c] = true;
								}
							}
							// The next free column is looked for only if the cell does not reach
							// the last column.
							if (columnIndex + columnSpan - 1 < columnCount - 1)
							{
								columnIndex = FindFreeColumn(occupied, rowIndex, columnIndex + 1);
							}
						}
					}
				}
			}
			return grid;
		}

		/// <summary>
		/// Reads ColSpan from the owner's table attributes. It falls back to 1 when any level is
		/// missing.
		/// </summary>
		public static int GetColumnSpan(TaggedElement element)
		{
			if (element.Owner != null && element.Owner.Table != null && element.Owner.Table.ColSpan.HasValue)
			{
				return element.Owner.Table.ColSpan.Value;
			}
			return 1;
		}

		/// <summary>
		/// Reads RowSpan in the same way. It defaults to 1 when the owner, table attributes or
		/// value is absent.
		/// </summary>
		public static int GetRowSpan(TaggedElement element)
		{
			if (element.Owner != null && element.Owner.Table != null && element.Owner.Table.RowSpan.HasValue)
			{
				return element.Owner.Table.RowSpan.Value;
			}
			return 1;
		}

		/// <summary>
		/// Returns the layout placement. It is null when the owner or layout is missing, or when
		/// the placement itself is unset.
		/// </summary>
		public static PlacementTypes.PlacementKind? GetPlacement(TaggedElement element)
		{
			if (element.Owner == null)
			{
				return null;
			}
			if (element.Owner.Layout == null)
			{
				return null;
			}
			return element.Owner.Layout.Placement;
		}

		/// <summary>
		/// Returns the table scope wrapped as nullable. It is null only when the owner or its table
		/// attributes are absent.
		/// </summary>
		public static TableScopeTypes.TableScope? GetTableScope(TaggedElement element)
		{
			if (element.Owner == null)
			{
				return null;
			}
			if (element.Owner.Table == null)
			{
				return null;
			}
			return new TableScopeTypes.TableScope?(element.Owner.Table.Scope);
		}

		/// <summary>
		/// Returns the first unclaimed column in the row at or after startColumn. It returns -1
		/// when every later column is taken.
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
		/// Searches each top-level grouping kid in turn and returns the first element whose ID
		/// bytes match. The root itself is not compared.
		/// </summary>
		public static TaggedElement FindElementById(StructureElement root, byte[] id)
		{
			foreach (StructureKid kid in root.Kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement found = FindElementByIdRecursive(kid as TaggedElement, id);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Pre-order search in which an element is tested before its descendants, so the shallowest
		/// first match wins.
		/// </summary>
		public static TaggedElement FindElementByIdRecursive(TaggedElement element, byte[] id)
		{
			// SequenceEqual compares byte by byte, so two different arrays with equal contents
			// match.
			if (element.ID != null && element.ID.SequenceEqual(id))
			{
				return element;
			}
			foreach (StructureKid kid in element.Kids)
			{
				if (kid.IsGrouping())
				{
					TaggedElement found = FindElementByIdRecursive(kid as TaggedElement, id);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Climbs through TaggedElement parents and returns the nearest one whose valid role equals
		/// the given name exactly.
		/// </summary>
		public static TaggedElement FindAncestorByRole(TaggedElement element, string role, SymbolFilter filter)
		{
			IDocumentHolder current = element.Parent;
			while (current != null)
			{
				TaggedElement ancestor = current as TaggedElement;
				if (ancestor != null)
				{
					string ancestorRole = GetValidRole(ancestor, filter);
					if (string.Equals(role, ancestorRole, StringComparison.Ordinal))
					{
						return ancestor;
					}
					current = ancestor.Parent;
				}
				else
				{
					// Any parent that is not a TaggedElement, such as the tree root, ends the
					// climb with null.
					current = null;
				}
			}
			return null;
		}
	}
}
