// Small working replacement for the RTLService plug-in: lays text out for right-to-left display in a
// left-to-right text box.
using System.Text;

namespace RTLService
{
    public static class RTL
    {
        public enum NumberFormat { ARB, ID_Arabic, ENGLISH, English, LATIN, Western }

        public static string GetText(string text) { return GetText(text, NumberFormat.Western, false); }

        // The characters in reverse order, each run of digits or Latin letters kept in its own order;
        // the Arabic digit formats turn Western digits into Arabic-Indic ones.
        public static string GetText(string text, NumberFormat format, bool unused, int unusedToo = 0)
        {
            bool arabicDigits = format == NumberFormat.ARB || format == NumberFormat.ID_Arabic;
            var result = new StringBuilder();
            int i = text.Length - 1;
            while (i >= 0)
            {
                if (!IsLatinOrDigit(text[i])) { result.Append(text[i--]); continue; }
                int end = i;
                while (i >= 0 && IsLatinOrDigit(text[i])) i--;
                for (int k = i + 1; k <= end; k++)
                    result.Append(arabicDigits && char.IsAsciiDigit(text[k]) ? (char)('\u0660' + text[k] - '0') : text[k]);
            }
            return result.ToString();
        }

        static bool IsLatinOrDigit(char c) { return char.IsAsciiLetterOrDigit(c); }
    }
}
