/*
 * Two text helpers: one removes accents, and one turns Arabic-Indic digits into ASCII digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace X_CuneiformMemory
{
    public class XMethoden
    {
        internal static string RemoveDiacritics(string text)
        {
            // Form D splits accented letters into a base letter plus combining marks; dropping the
            // non-spacing marks and recomposing to form C turns é into e.
            string normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString.Where(c => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) !=
                                                          System.Globalization.UnicodeCategory.NonSpacingMark))
            {
                stringBuilder.Append(c);
            }

            return stringBuilder
                .ToString()
                .Normalize(NormalizationForm.FormC);
        }

        internal static string GetArabicNumbers(string text)
        {
            // Index i holds an Arabic-Indic digit and index i+10 holds its ASCII counterpart, so
            // the loop replaces each of the ten digits; ٣٤ becomes 34.
            List<char> arabicNr = new List<char>() { '\u0660', '١', '٢', '٣', '٤', '٥', '٦', '٧', '٨', '٩',
                                                      '\u0030', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            var cnt = 0;

            while (cnt < 10)
            {
                text = text.Replace(arabicNr[cnt], arabicNr[cnt + 10]);
                cnt++;
            }
            return text;
        }
    }
}
