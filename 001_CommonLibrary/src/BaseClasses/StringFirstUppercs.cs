namespace CommonLibrary.BaseClasses
{
    public static class StringFirstUppercs
    {
        /// <summary>
        /// "canon" gives "Canon"; the rest of the text stays as it is.
        /// </summary>
        public static string ToFirstUpper(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
