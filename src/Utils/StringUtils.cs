/*
 * Text helpers: IsEmpty treats null, empty and whitespace-only alike, and base64Decode reads
 * Base64 as UTF-8 text, throwing FormatException on invalid input.
 */
using System;
using System.Text;

namespace ElnoFen.Utils
{
    public class StringUtils
    {
        public static bool IsEmpty(string value)
        {
            return String.IsNullOrWhiteSpace(value);
        }

        public static string base64Decode(string data)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(data));
        }
    }
}
