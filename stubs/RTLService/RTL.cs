// Small working replacement for the RTLService plug-in: lays text out for right-to-left display in a
// left-to-right text box.
using System.Text;

namespace RTLService
{
    public static class RTL
    {
        public enum NumberFormat { ARB, ID_Arabic, ENGLISH, English, LATIN, Western }

        public static string GetText(string text) { return GetText(text, NumberFormat.Western, false); }

        // The characters in reverse order, each run of digits or Latin letters kept in its own order (a
        // ',' or '.' between two digits belongs to the run, so a number reads as written); the Arabic
        // digit formats turn Western digits into Arabic-Indic ones.
        public static string GetText(string text, NumberFormat format, bool unused, int unusedToo = 0)
        {
            bool arabicDigits = format == NumberFormat.ARB || format == NumberFormat.ID_Arabic;
            var result = new StringBuilder();
            int i = text.Length - 1;
            while (i >= 0)
            {
                if (!InRun(text, i)) { result.Append(text[i--]); continue; }
                int end = i;
                while (i >= 0 && InRun(text, i)) i--;
                for (int k = i + 1; k <= end; k++)
                    result.Append(arabicDigits && char.IsAsciiDigit(text[k]) ? (char)('\u0660' + text[k] - '0') : text[k]);
            }
            return result.ToString();
        }

        static bool InRun(string text, int i)
        {
            char c = text[i];
            return char.IsAsciiLetterOrDigit(c) || ((c == ',' || c == '.') && i > 0 && i < text.Length - 1
                && char.IsAsciiDigit(text[i - 1]) && char.IsAsciiDigit(text[i + 1]));
        }
    }
}
