// Stand-in for Microsoft.JScript's GlobalObject: escape and unescape with JavaScript's rules.
using System;
using System.Text;

namespace Microsoft.JScript
{
    public static class GlobalObject
    {
        // Characters that escape leaves as they are.
        const string Plain = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789@*_+-./";

        public static string escape(object value)
        {
            var text = Convert.ToString(value) ?? "";
            var result = new StringBuilder();
            foreach (var c in text)
            {
                if (Plain.IndexOf(c) >= 0) result.Append(c);
                else if (c < 256) result.AppendFormat("%{0:X2}", (int)c);
                else result.AppendFormat("%u{0:X4}", (int)c);
            }
            return result.ToString();
        }

        public static string unescape(object value)
        {
            var text = Convert.ToString(value) ?? "";
            var result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                int code;
                if (text[i] == '%' && i + 6 <= text.Length && text[i + 1] == 'u' && TryHex(text.Substring(i + 2, 4), out code))
                {
                    result.Append((char)code);
                    i += 5;
                }
                else if (text[i] == '%' && i + 3 <= text.Length && TryHex(text.Substring(i + 1, 2), out code))
                {
                    result.Append((char)code);
                    i += 2;
                }
                else result.Append(text[i]);
            }
            return result.ToString();
        }

        static bool TryHex(string digits, out int code)
        {
            return int.TryParse(digits, System.Globalization.NumberStyles.AllowHexSpecifier, null, out code);
        }
    }
}
