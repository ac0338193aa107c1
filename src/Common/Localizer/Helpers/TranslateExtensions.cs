namespace Common.Localizer.Helpers
{
    public static class TranslateExtensions
    {
        /// <summary>
        /// The text in the user's language; the source text is the one language shipped.
        /// </summary>
        public static string Translate(this string text) => text;
    }
}
