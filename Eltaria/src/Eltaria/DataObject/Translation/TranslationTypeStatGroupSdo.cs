/*
 * Three groups for splitting translation statistics, numbered from zero.
 */
namespace Eltaria.DataObject.Translation
{
    public enum TranslationTypeStatGroupSdo
    {
        ExternalFeed,
        Ugc,
        AdminContent
    }
}
