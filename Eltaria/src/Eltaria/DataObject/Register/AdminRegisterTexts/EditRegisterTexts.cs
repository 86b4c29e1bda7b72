/*
 * Two response shapes for register text administration. The edit response carries the current
 * texts, the default texts and two language lists, while the new-text response carries only a
 * success flag and the texts.
 */
using Eltaria.DataObject.Language;
using System.Collections.Generic;

namespace Eltaria.DataObject.Register.AdminRegisterTexts
{
    public class EditRegisterTextResponse
    {
        public bool Success { get; set; }
        public List<AdminRegisterTextSdo> RegisterTexts { get; set; }
        public List<AdminRegisterTextSdo> DefaultTexts { get; set; }
        public List<OrderedLanguageSdo> AvailableLanguages { get; set; }
        public List<OrderedUserContentCultureSdo> UserContentLanguages { get; set; }
    }

    public class NewRegisterTextResponse
    {
        public bool Success { get; set; }
        public List<AdminRegisterTextSdo> RegisterTexts { get; set; }
    }
}
