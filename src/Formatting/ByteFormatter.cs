using System.Text;

namespace Formatting
{
    /// <summary>
    /// Writes bytes as text, two hexadecimal digits a byte, as a file identifier that is not a
    /// 16-byte Guid is shown.
    /// </summary>
    internal static class ByteFormatter
    {
        public static string Format(byte[] bytes)
        {
            StringBuilder text = new StringBuilder(bytes.Length * 2);
            foreach (byte value in bytes)
            {
                text.Append(value.ToString("X2"));
            }
            return text.ToString();
        }
    }
}
