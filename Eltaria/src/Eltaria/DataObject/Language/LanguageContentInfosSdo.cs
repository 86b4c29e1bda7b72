using System.Collections.Generic;

namespace Eltaria.DataObject.Language
{
    /// <summary>
    /// Languages a content can be written in, and the user's own content languages.
    /// </summary>
    public class LanguageContentInfosSdo
    {
        public List<OrderedLanguageSdo> AvailableLanguages { get; set; }
        public List<OrderedUserContentCultureSdo> UserContentLanguages { get; set; }
    }
}
