// Stand-in for the DevExpress WinForms controls (not served here), built on System.Windows.Forms
// and written from this program's calls: lets a resource file hold an SvgImage or an ImageCollectionStreamer as the bytes of its file: the bytes are handed to the type's Stream constructor.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace DevExpress.Utils
{
    internal class StreamObjectConverter : TypeConverter
    {
        private readonly Type type;

        public StreamObjectConverter(Type type)
        {
            this.type = type;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            value is byte[] bytes ? Activator.CreateInstance(type, new MemoryStream(bytes)) : base.ConvertFrom(context, culture, value);
    }
}
