/*
 * Reports marked content referenced directly from structure elements whose resolved standard type
 * is in either of two role lists. For each such element, every marked-content-reference kid is
 * found on its page. It is reported as a failure when the type matches a forbidden role, and
 * otherwise as a warning. The static constructor builds both lists and their union before any
 * instance runs. This check never counts a pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENREZA.Matterhorn.Properties;
using MarkedContentModel;
using MarkedContentRefs;
using Roles;
using Tagging;
using StructureKids;

namespace MarkedContentLegalPositionChecks
{
	internal class MarkedContentInLegalPositionCheck : CheckVisitors.PdfCheckBase
	{
		/// <summary>
		/// Holds one element's resolved type name. Its two matching methods do the same test, and
		/// roleFilter caches a delegate to the second one.
		/// </summary>
		private sealed class TagNameFilter
		{
			public string tagName;

			public Func<RoleName, bool> roleFilter;

			internal bool MatchesTagName(RoleName tagRole)
			{
				return tagRole.Matches(tagName);
			}

			internal bool MatchesCachedTagName(RoleName tagRole)
			{
				return tagRole.Matches(tagName);
			}
		}

		private static readonly IReadOnlyList<RoleName> forbiddenRoles;

		private static readonly IReadOnlyList<RoleName> discouragedRoles;

		/// <summary>
		/// Union is deferred, so each Any call enumerates both lists again, skipping duplicates.
		/// </summary>
		private static readonly IEnumerable<RoleName> checkedRoles;

		public override void OnStructureElementStart(TaggedElement a)
		{
			TagNameFilter filter = new TagNameFilter();

			base.OnStructureElementStart(a);
			filter.tagName = TagUtilsWrapper.GetStandardType(a, PdfRoleMap);

			// Elements whose type is in neither list are skipped, and their kids are not examined.
			if (!checkedRoles.Any(filter.MatchesTagName))
			{
				return;
			}

			foreach (StructureKid kid in a.Kids)
			{
				if (kid is MarkedContentRef mcr)
				{
					int index = mcr.Page.Index;
					// The reference gives the page index, and that page's owner resolves the
					// reference to the actual marked-content object.
					IMarkedContent current = CurrentDocument.Pages[index].GetOwner().FindMarkedContent(mcr);

					// The delegate is created on the first marked-content kid and reused for the
					// rest. The outcome depends only on the element's type, so every kid of one
					// element gets the same verdict.
					if (forbiddenRoles.Any(filter.roleFilter ?? (filter.roleFilter = filter.MatchesCachedTagName)))
					{
						FailOnMarkedContent(current, Resources.CheckFailMarkedContentIsInLegalPosition);
					}
					else
					{
						WarnOnMarkedContent(current, Resources.CheckFailMarkedContentIsInLegalPosition);
					}
				}
			}
		}

		public override string Id
		{
			get
			{
				return ResourceKeyProvider.StringLookup.GetMessage(1843487677 ^ 1843540827);
			}
		}

		public override string Caption
		{
			get
			{
				return Resources.CheckCaptionMarkedContentIsInLegalPosition;
			}
		}

		public override uint UAWeight
		{
			get
			{
				return 1u;
			}
		}

		static MarkedContentInLegalPositionCheck()
		{
			forbiddenRoles = RoleName.ToReadOnlyList(new RoleName[] { RoleName.Grade03, RoleName.Grade13, RoleName.Grade16, RoleName.Grade18, RoleName.Grade17, RoleName.Grade12, RoleName.Grade08 });
			discouragedRoles = RoleName.ToReadOnlyList(new RoleName[] { RoleName.Owner, RoleName.Contributor, RoleName.Guest, RoleName.Moderator, RoleName.Member });
			checkedRoles = forbiddenRoles.Union(discouragedRoles);
		}
	}
}
