/*
 * Storage categories for uploaded images and files, many paired with a Temp variant and some with
 * a Croped variant.
 */
namespace Eltaria.DataObject.Media
{
    public enum StorageTypeSdo
    {
        /// <summary>
        /// Values are implicit from 0 in declaration order, so EltariaPostDocument is 37; inserting
        /// a member anywhere but the end renumbers every later one.
        /// </summary>
        Image,
        ChallengeImage,
        ChallengeImageSource,
        ChallengeImageCroped,
        ChallengeCoverImageSource,
        ChallengeCoverImageCroped,
        TeamImage,
        TeamImageTemp,
        CompanyLogo,
        CompanyLogoTemp,
        ChallengeImageTemp,
        ChallengeCoverImageTemp,
        EltariaPostImage,
        EltariaPostImageTemp,
        EltariaPostImageCroped,
        EltariaPostIcon,
        EltariaPostIconTemp,
        EltariaPostMediasImage,
        EltariaPostMediasImageTemp,
        ChannelImage,
        ChannelImageTemp,
        CampaignImage,
        CampaignImageTemp,
        EltariaNewsletter,
        EltariaNewsletterTemp,
        EltariaNewsletterCroped,
        EltariaProfileAvatar,
        EltariaProfileAvatarTemp,
        EltariaProfileAvatarCroped,
        BadgeSmallImage,
        BadgeLargeImage,
        BadgeLargeImageOff,
        BadgeSmallImageOff,
        CustomActionImage,
        EltariaPostOtherMedia,
        EltariaPostVideo,
        EmbedMediaThumbnail,
        EltariaPostDocument
    }
}
