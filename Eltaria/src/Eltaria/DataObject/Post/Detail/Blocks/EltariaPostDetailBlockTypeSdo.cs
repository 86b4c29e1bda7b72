/*
 * Block kinds that make up a post detail page, implicitly numbered so that CtaButton is 14;
 * inserting one earlier renumbers later blocks.
 */
namespace Eltaria.DataObject.Post.Detail.Blocks
{
    public enum EltariaPostDetailBlockTypeSdo
    {
        Title,
        RichText,
        Media,
        MultipleMedia,
        Idea,
        Summary,
        Retweet,
        Quote,
        LinkedInReshare,
        VideoWithSources,
        EmbedVideo,
        TwitterCard,
        AudioWithSources,
        AudioHeader,
        CtaButton
    }
}
