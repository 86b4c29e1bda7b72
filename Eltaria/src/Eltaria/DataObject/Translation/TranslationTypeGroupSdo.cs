/*
 * Coarse groups of translatable content, from ExternalFeed 0 to AdminImported 4.
 */
namespace Eltaria.DataObject.Translation
{
    public enum TranslationTypeGroupSdo
    {
        ExternalFeed,
        UgcLink,
        OtherUgc,
        AdminContent,
        AdminImported
    }
}
