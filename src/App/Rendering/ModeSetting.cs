/*
 * Holds a display mode on top of ElementBase; the mode is read and written through the two Mode
 * overloads.
 */
namespace App.Rendering
{
    internal class ModeSetting : NfZwSgCQ6kmNi2jmUqx.ElementBase
    {
        private mGxYoOCp1MHpfKF9lGl.DisplayMode mode;

        public ModeSetting()
            : this(false)
        {
            // Runs after this(false) has set None, so the parameterless constructor ends with
            // Unknown. When true is passed, the field keeps the enum's default value.
            this.mode = mGxYoOCp1MHpfKF9lGl.DisplayMode.Unknown;
        }

        public ModeSetting(bool isListStyle)
            : base(isListStyle)
        {
            if (!isListStyle)
            {
                this.mode = mGxYoOCp1MHpfKF9lGl.DisplayMode.None;
            }
        }

        public mGxYoOCp1MHpfKF9lGl.DisplayMode Mode()
        {
            return this.mode;
        }

        public void Mode(mGxYoOCp1MHpfKF9lGl.DisplayMode value)
        {
            this.mode = value;
        }
    }
}
