/*
 * Tracks, for each enabled check category, whether the visitor is inside a structure element or
 * marked-content sequence that meets that category's condition, and reports this through two flag
 * objects. The caller sets the category bitmask with SetParentTag, then sends nested start and end
 * events. A start handler records the element or content only when its category is enabled, no
 * match of that kind is already open and the condition holds. The matching end handler clears the
 * record. So the outermost match wins, and nested matches are ignored until it ends.
 */
using ContentVisiting;
using Tagging;
using Roles;
using MarkedContentModel;
using StructureTrees;

namespace TaggingHandlers
{
	internal class StructureTagger : IContentVisitor
	{
		private readonly IContentVisitor.IStructureFlags structureFlags;
		private readonly IContentVisitor.IMarkedContentFlags markedContentFlags;
		/// <summary>
		/// Bitmask read by every start handler to choose which checks run; set it before visiting
		/// starts.
		/// </summary>
		private IContentVisitor.CheckCategoryFlags checkCategories;
		/// <summary>
		/// Outermost open element that has ActualText, or null when none is open; the other slots
		/// below work the same way for their own category.
		/// </summary>
		private TaggedElement actualTextElement;
		private TaggedElement langElement;
		private TaggedElement altElement;
		private IMarkedContent actualTextContent;
		private IMarkedContent artifactContent;
		private IMarkedContent expansionContent;
		private IMarkedContent langContent;
		private IMarkedContent altContent;
		private IMarkedContent taggedContent;

		public IContentVisitor.IStructureFlags GetStructureFlags()
		{
			return structureFlags;
		}

		public IContentVisitor.IMarkedContentFlags MarkedContent
		{
			get
			{
				return markedContentFlags;
			}
		}

		public IContentVisitor.CheckCategoryFlags GetParentTag()
		{
			return checkCategories;
		}

		public void SetParentTag(IContentVisitor.CheckCategoryFlags categories)
		{
			checkCategories = categories;
		}

		public StructureTagger()
		{
			// The filters hold a reference to this instance, so their answers follow the fields as
			// they change.
			structureFlags = new StructureSkipFilter(this);
			markedContentFlags = new MarkedContentSkipFilter(this);
		}

		public void OnStructureElementStart(TaggedElement element)
		{
			// Example: with ActualText enabled, starting A, which has ActualText, records A.
			// Starting a nested B with ActualText is then skipped because IsSpanned is true.
			// Ending B leaves A recorded, and ending A clears it.
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.ActualText) && !GetStructureFlags().IsSpanned() && element.ActualText != null)
			{
				actualTextElement = element;
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.Lang) && !GetStructureFlags().IsFlagged() && element.Lang != null)
			{
				langElement = element;
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.Alt) && !GetStructureFlags().IsHidden() && element.Title != null)
			{
				altElement = element;
			}
		}

		public void OnStructureElementEnd(TaggedElement element)
		{
			// Comparison is by reference, so only the element recorded at start clears its slot;
			// ending a nested or unrelated element changes nothing.
			if (element == actualTextElement)
			{
				actualTextElement = null;
			}
			if (element == langElement)
			{
				langElement = null;
			}
			if (element == altElement)
			{
				altElement = null;
			}
		}

		public void OnMarkedContentStart(IMarkedContent content, DocumentInfo documentInfo)
		{
			// Actual text, language and alternative text also consult ancestors in the structure
			// tree, so they go through helper methods instead of a single inline test.
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.MarkedActualText) && !MarkedContent.IsSpanned())
			{
				CheckActualText(content, documentInfo);
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.Artifact) && !MarkedContent.IsArtifact() && RoleName.Grade36.Matches(content.Tag))
			{
				artifactContent = content;
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.ExpansionText) && !MarkedContent.IsLocked() && content.ContainsNode(documentInfo))
			{
				expansionContent = content;
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.Language) && !MarkedContent.IsFlagged())
			{
				CheckLang(content, documentInfo);
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.AlternativeText) && !MarkedContent.IsHidden())
			{
				CheckAlt(content, documentInfo);
			}
			if (GetParentTag().HasFlag(IContentVisitor.CheckCategoryFlags.TaggedContent) && !MarkedContent.IsTagged() && content.ContainsNode(documentInfo))
			{
				taggedContent = content;
			}
		}

		public void OnMarkedContentEnd(IMarkedContent content)
		{
			// As with structure elements, only the exact content recorded at start clears its
			// slot.
			if (content == actualTextContent)
			{
				actualTextContent = null;
			}
			if (content == artifactContent)
			{
				artifactContent = null;
			}
			if (content == expansionContent)
			{
				expansionContent = null;
			}
			if (content == langContent)
			{
				langContent = null;
			}
			if (content == altContent)
			{
				altContent = null;
			}
			if (content == taggedContent)
			{
				taggedContent = null;
			}
		}

		private void CheckActualText(IMarkedContent content, DocumentInfo documentInfo)
		{
			// The content's own ActualText attribute counts only when its tag matches
			// RoleName.Tester; otherwise the structure tree decides.
			if (content.GetAttributes().ActualText != null && RoleName.Tester.Matches(content.Tag))
			{
				actualTextContent = content;
				return;
			}
			// Walks up from the element FindElement returns and stops at null or at a parent that
			// is not a TaggedElement; the first ancestor with ActualText records the content.
			for (TaggedElement c = content.FindElement(documentInfo); c != null; c = (c.Parent as TaggedElement))
			{
				if (c.ActualText != null)
				{
					actualTextContent = content;
					break;
				}
			}
		}

		private void CheckLang(IMarkedContent content, DocumentInfo documentInfo)
		{
			// The content's own Lang counts only when ContainsNode is false and the tag matches
			// RoleName.Tester; otherwise ancestors are checked as in CheckActualText.
			if (content.GetAttributes().Lang != null && !content.ContainsNode(documentInfo) && RoleName.Tester.Matches(content.Tag))
			{
				langContent = content;
				return;
			}
			for (TaggedElement c = content.FindElement(documentInfo); c != null; c = (c.Parent as TaggedElement))
			{
				if (c.Lang != null)
				{
					langContent = content;
					break;
				}
			}
		}

		private void CheckAlt(IMarkedContent content, DocumentInfo documentInfo)
		{
			// Any Alt attribute of its own is enough here, with no tag test; otherwise an ancestor
			// with a Title records the content.
			if (content.GetAttributes().Alt != null)
			{
				altContent = content;
				return;
			}
			for (TaggedElement c = content.FindElement(documentInfo); c != null; c = (c.Parent as TaggedElement))
			{
				if (c.Title != null)
				{
					altContent = content;
					break;
				}
			}
		}

		/// <summary>
		/// Each answer is true while the owner's matching structure-element slot is set.
		/// </summary>
		private class StructureSkipFilter : IContentVisitor.IStructureFlags
		{
			private readonly StructureTagger owner;

			public StructureSkipFilter(StructureTagger owner)
			{
				this.owner = owner;
			}

			public bool IsSpanned()
			{
				return owner.actualTextElement != null;
			}

			public bool IsFlagged()
			{
				return owner.langElement != null;
			}

			public bool IsHidden()
			{
				return owner.altElement != null;
			}
		}

		/// <summary>
		/// Gives one answer per marked-content slot of the owner, in the same way.
		/// </summary>
		private class MarkedContentSkipFilter : IContentVisitor.IMarkedContentFlags
		{
			private readonly StructureTagger owner;

			public MarkedContentSkipFilter(StructureTagger owner)
			{
				this.owner = owner;
			}

			public bool IsSpanned()
			{
				return owner.actualTextContent != null;
			}

			public bool IsArtifact()
			{
				return owner.artifactContent != null;
			}

			public bool IsTagged()
			{
				return owner.taggedContent != null;
			}

			public bool IsLocked()
			{
				return owner.expansionContent != null;
			}

			public bool IsFlagged()
			{
				return owner.langContent != null;
			}

			public bool IsHidden()
			{
				return owner.altContent != null;
			}
		}
	}
}
