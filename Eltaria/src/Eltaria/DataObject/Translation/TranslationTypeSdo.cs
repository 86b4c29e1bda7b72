/*
 * Kinds of translated content, with each Extract member right after its base kind; the text track
 * and chapter members follow at 8 to 11.
 */
namespace Eltaria.DataObject.Translation
{
    public enum TranslationTypeSdo
    {
        UgcLink,
        UgcLinkExtract,
        OtherUgc,
        AdminContent,
        AdminImported,
        AdminImportedExtract,
        ExternalFeed,
        ExternalFeedExtract,
        MediaTextTrack,
        MediaChapters,
        LiveTextTrack,
        ChannelTextTrack
    }
}
