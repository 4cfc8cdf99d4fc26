using System.Text;
using System.Globalization;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Null-safe text helpers. Dates are read and written in Constants.DateFormat and
    /// Constants.FullDateFormat; the ConvertTo* helpers give the type's default for text they cannot read.
    /// </summary>
    public static class StringUtil
    {
        private static readonly string[] canadianJurs = { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };

        /// <summary>Null, empty or only white space.</summary>
        public static bool isBlank(string value) => string.IsNullOrWhiteSpace(value);

        public static bool isNotBlank(this string value) => !isBlank(value);

        /// <summary>True when none of the values is blank.</summary>
        public static bool isNotBlankAll(params string[] values) => values.All(isNotBlank);

        public static bool isNotEmpty(string value) => !string.IsNullOrEmpty(value);

        /// <summary>Null, or empty once trimmed.</summary>
        public static bool isEmptyTrim(string value) => isBlank(value);

        public static string trim(string value) => value?.Trim();

        public static string trimToEmpty(string value) => value?.Trim() ?? string.Empty;

        public static bool equalsIgnoreCase(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>True when the value equals one of the candidates, ignoring case.</summary>
        public static bool equalsIgnoreCaseOr(string value, params string[] candidates) => candidates.Any(c => equalsIgnoreCase(value, c));

        /// <summary>Digits only (not empty).</summary>
        public static bool isNumeric(string value) => isNotEmpty(value) && value.All(char.IsDigit);

        /// <summary>Letters only (not empty).</summary>
        public static bool isAlpha(string value) => isNotEmpty(value) && value.All(char.IsLetter);

        /// <summary>Letters, digits and spaces only.</summary>
        public static bool isAlphanumericSpace(string value) => value != null && value.All(c => char.IsLetterOrDigit(c) || c == ' ');

        /// <summary>Any number, signed or with decimals, as the current culture writes it.</summary>
        public static bool IsNumber(string value) => decimal.TryParse(value, out _);

        public static bool IsCanadianJur(string juris) => canadianJurs.Contains(trimToEmpty(juris).ToUpperInvariant());

        public static int ConvertToInt(string value) => int.TryParse(trimToEmpty(value), out int result) ? result : 0;

        /// <summary>A number or other value through its invariant text; 0 for null or anything not a whole number.</summary>
        public static int ConvertToInt(object value) => ConvertToInt(Convert.ToString(value, CultureInfo.InvariantCulture));

        public static decimal ConvertToDecimal(string value) => decimal.TryParse(trimToEmpty(value), out decimal result) ? result : 0;

        public static bool ConvertToBool(string value) => bool.TryParse(trimToEmpty(value), out bool result) && result;

        /// <summary>A date in Constants.FullDateFormat or Constants.DateFormat; DateTime.MinValue otherwise.</summary>
        public static DateTime ConvertToDateTime(string value)
        {
            return DateTime.TryParseExact(trimToEmpty(value), new[] { Constants.FullDateFormat, Constants.DateFormat }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result) ? result : DateTime.MinValue;
        }

        /// <summary>A date in Constants.DateFormat, with or without its time (Constants.FullDateFormat): AppUtil.isDateInRange reads both.</summary>
        public static bool isDateInFormat(string value)
        {
            return DateTime.TryParseExact(trimToEmpty(value), new[] { Constants.DateFormat, Constants.FullDateFormat }, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        public static bool isValidDateTime(string value)
        {
            return DateTime.TryParseExact(trimToEmpty(value), Constants.FullDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        public static string DateToString(DateTime? value) => value?.ToString(Constants.DateFormat, CultureInfo.InvariantCulture) ?? string.Empty;

        public static string DateTimeToString(DateTime? value) => value?.ToString(Constants.FullDateFormat, CultureInfo.InvariantCulture) ?? string.Empty;

        /// <summary>Date patterns that read dates written in the given format and separator.</summary>
        public static DateTimeFormatInfo CreateDateTimeFormatInfo(string format, string separator)
        {
            DateTimeFormatInfo info = (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone();
            info.ShortDatePattern = format;
            info.DateSeparator = separator;
            return info;
        }

        /// <summary>Each word capitalised ("NEW YORK" → "New York"); the special words stay upper case.</summary>
        public static string ChangeToProperCaseForSpecialWords(string value, string[] specialWords)
        {
            if (value == null)
            {
                return null;
            }
            return string.Join(" ", value.Split(' ').Select(word =>
                equalsIgnoreCaseOr(word, specialWords) ? word.ToUpperInvariant()
                : word.Length == 0 ? word : char.ToUpperInvariant(word[0]) + word.Substring(1).ToLowerInvariant()));
        }

        public static string concatenate(params object[] values) => string.Concat(values);

        public static string join(string[] values, string separator) => values == null ? null : string.Join(separator, values);

        public static string removeChar(string value, char remove) => value?.Replace(remove.ToString(), string.Empty);

        /// <summary>The value padded on the right with padStr up to size characters.</summary>
        public static string rightPad(string value, int size, string padStr)
        {
            if (value == null)
            {
                return null;
            }
            StringBuilder padded = new StringBuilder(value);
            while (padded.Length < size)
            {
                padded.Append(padStr);
            }
            return padded.ToString(0, Math.Max(size, value.Length));
        }

        /// <summary>Position of search in value, -1 when absent or when either is null.</summary>
        public static int indexOf(string value, string search) => value == null || search == null ? -1 : value.IndexOf(search, StringComparison.Ordinal);

        public static int lastIndexOf(string value, string search) => value == null || search == null ? -1 : value.LastIndexOf(search, StringComparison.Ordinal);

        /// <summary>The text from start to the end; a start past either end is brought inside.</summary>
        public static string substring(string value, int start) => value == null ? null : substring(value, start, value.Length);

        /// <summary>The text from start up to (not including) end, both brought inside the text.</summary>
        public static string substring(string value, int start, int end)
        {
            if (value == null)
            {
                return null;
            }
            start = Math.Clamp(start, 0, value.Length);
            end = Math.Clamp(end, start, value.Length);
            return value.Substring(start, end - start);
        }
    }
}
