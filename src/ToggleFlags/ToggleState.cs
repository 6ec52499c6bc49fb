/*
 * Extends TextStyle with one boolean flag read by IsEnabled and written by SetEnabled2.
 */
using System.Runtime.CompilerServices;
using Rendering.Text;
using Runtime;

namespace ToggleFlags
{
	internal class ToggleState : TextStyle
	{
		private bool enabled;

		public ToggleState()
			: this(false)
		{
			StartupController.Initialize();
		}

		public ToggleState(bool a)
			: base(a)
		{
			StartupController.Initialize();
			// The flag starts false whatever the argument is; the argument is passed only to the
			// base constructor.
			if (!a)
			{
				SetEnabled2(a: false);
			}
		}

		[SpecialName]
		public bool IsEnabled()
		{
			return enabled;
		}

		[SpecialName]
		public void SetEnabled2(bool a)
		{
			enabled = a;
		}
	}
}
