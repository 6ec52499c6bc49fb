/*
 * Wraps a FontSetting, turning its font descriptor lazily into a cached FontBase and reading or
 * writing the size through the setting's number.
 */
using System;
using Pdf.FontSettings;
using FontModels;

namespace FontSettingWrappers
{
    internal class FontSettingWrapper
    {
        internal FontSettingWrapper(FontSetting setting)
        {
            this.setting = setting;
        }

        public FontBase Font
        {
            get
            {
                // If FromDescriptor returns null, font stays null and the lookup runs again on the
                // next get.
                if (font == null)
                {
                    font = FontBase.FromDescriptor(setting.Font);
                }
                return font;
            }

            set
            {
                // Writes the new font's descriptor into the setting first so the setting and the
                // cached font stay in step.
                setting.Font = value.Descriptor;
                font = value;
            }
        }

        public double Size
        {
            get
            {
                // Reading fails with an exception when the setting has no size; the setter writes
                // into the existing size number.
                if (setting.Size == null)
                {
                    throw new Exception(ResourceKeyProvider.StringLookup.GetMessage(2118806545 >> 6 ^ 33153718));
                }

                return setting.Size.Number.GetDoubleValue();
            }

            set => setting.Size.Number.SetDoubleValue(value);
        }

        public FontSetting Source
        {
            get
            {
                return setting;
            }
        }

        private readonly FontSetting setting;
        private FontBase font;
    }
}
