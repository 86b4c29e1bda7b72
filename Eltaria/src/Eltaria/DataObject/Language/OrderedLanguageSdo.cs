namespace Eltaria.DataObject.Language
{
    /// <summary>
    /// A language with its rank in the user's list of content languages.
    /// </summary>
    public class OrderedLanguageSdo
    {
        public LanguageSdo Language { get; set; }
        public int Order { get; set; }
    }
}
