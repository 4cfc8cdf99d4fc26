namespace GenUtil.Util
{
    public static class StringUtil
    {
        /// <summary>True when the text is neither null, empty nor only white space.</summary>
        public static bool isNotBlank(string value) => !string.IsNullOrWhiteSpace(value);

        /// <summary>True when both are null or both are equal ignoring letter case.</summary>
        public static bool equalsIgnoreCase(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }
}
