/*
 * Per-language part of a user content request, with a flag for the default language.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class LocalizedBaseUserContentCreationSdo
    {
        public string Language { get; set; }
        public bool IsDefault { get; set; }
    }
}
