namespace Eltaria.DataObject.Language
{
    /// <summary>
    /// A language as offered to the user: its culture name (e.g. "fr" or "pt-BR") and the label shown.
    /// ShortId is the culture name in lower case, the key two languages are compared on.
    /// </summary>
    public class LanguageSdo
    {
        public string CultureName { get; set; }
        public string Label { get; set; }
        public string ShortId => CultureName?.ToLowerInvariant();
    }
}
