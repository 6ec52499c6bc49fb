/*
 * Holds one message: a severity value, a caption, a help text, an integer index, an optional
 * BoundingBox and an optional tag object. Every constructor sets the severity and caption, and
 * sets the help text to an empty string. The overloads differ only in whether they take an
 * explicit index, a BoundingBox and a tag. The overloads without an index store -1, and those
 * without a tag leave it null. All later access goes through plain getter and setter pairs that
 * store any value as given, with no checks.
 */
using G04BCVpp6vExWe9rWZb;
using FPE0F9CMmbd6VXm0A1K;

namespace CaptionedMessages
{
	internal class CaptionedMessage
	{
		public CaptionedMessage(IssueSeverity activityType, string caption)
		{
			SetOwner(activityType);
			// Starting from an empty string means GetHelpText returns a non-null value until a
			// caller passes null to SetHelpText.
			SetHelpText("");
			Caption = caption;
			// -1 is the index these overloads use when none is supplied; the int overloads store
			// the given value unchanged, negative or not.
			SetSelectedIndex(-1);
		}

		public CaptionedMessage(IssueSeverity activityType, string caption, object newTag)
		{
			SetOwner(activityType);
			SetHelpText("");
			Caption = caption;
			SetSelectedIndex(-1);
			SetTag(newTag);
		}

		public CaptionedMessage(IssueSeverity activityType, string caption, int overriddenProgress)
		{
			SetOwner(activityType);
			SetHelpText("");
			Caption = caption;
			SetSelectedIndex(overriddenProgress);
		}

		public CaptionedMessage(IssueSeverity activityType, string caption, int overriddenProgress, object newTag)
		{
			SetOwner(activityType);
			SetHelpText("");
			Caption = caption;
			SetSelectedIndex(overriddenProgress);
			SetTag(newTag);
		}

		public CaptionedMessage(IssueSeverity activityType, string caption, int overriddenProgress, BoundingBox importance)
		{
			SetOwner(activityType);
			SetHelpText("");
			Caption = caption;
			SetSelectedIndex(overriddenProgress);
			SetIcon(importance);
		}

		public CaptionedMessage(IssueSeverity activityType, string caption, int overriddenProgress, BoundingBox importance, object newTag)
		{
			SetOwner(activityType);
			SetHelpText("");
			Caption = caption;
			SetSelectedIndex(overriddenProgress);
			SetIcon(importance);
			SetTag(newTag);
		}

		/// <summary>
		/// Stays null unless a tag overload or SetTag assigns it.
		/// </summary>
		private object tag;

		/// <summary>
		/// The accessor pairs below only read or write their field, so a value set here is returned
		/// as is, including null.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public object GetTag()
		{
			return tag;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetTag(object value)
		{
			tag = value;
		}

		private IssueSeverity owner;

		[System.Runtime.CompilerServices.SpecialName]
		public IssueSeverity GetOwner()
		{
			return owner;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetOwner(IssueSeverity value)
		{
			owner = value;
		}

		private BoundingBox icon;

		[System.Runtime.CompilerServices.SpecialName]
		public BoundingBox GetIcon()
		{
			return icon;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetIcon(BoundingBox value)
		{
			icon = value;
		}

		private int selectedIndex;

		[System.Runtime.CompilerServices.SpecialName]
		public int GetSelectedIndex()
		{
			return selectedIndex;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetSelectedIndex(int value)
		{
			selectedIndex = value;
		}

		private string caption;

		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		private string helpText;

		[System.Runtime.CompilerServices.SpecialName]
		public string GetHelpText()
		{
			return helpText;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetHelpText(string value)
		{
			helpText = value;
		}
	}
}
