/*
 * Lists media size names numbered in declaration order from Small at 0; System is imported for the
 * Obsolete marks.
 */
using System;

namespace Eltaria.DataObject.Media
{
    public enum MediaSize
    {
        Small,
        SmallCenterCropOriented,
        Thumbnail,
        Medium,
        Intermediate,
        Wall,

        /// <summary>
        /// High stays at 6 although obsolete, so Large remains 7; deleting it would renumber every
        /// later size.
        /// </summary>
        [Obsolete]
        High,

        Large,
        NewsletterLarge,
        Detail,

        /// <summary>
        /// Extra keeps slot 10 for the same reason, leaving ExtraLarge at 11.
        /// </summary>
        [Obsolete]
        Extra,

        ExtraLarge,
        OriginalOriented,

        /// <summary>
        /// Blank lines only group names and values keep counting, so MobileSmall is 13.
        /// </summary>
        MobileSmall,
        MobileMedium,
        Mobile,
        MobileExtra,

        SmallCrop,
        SmallOff,
        MediumOff,
        MediumCrop,

        MediumCenterCrop,

        MobileSquareMedium,

        BadgeSmall,
        BadgeSmallOff,
        BadgeLarge,
        BadgeLargeOff,

        QuizPollContent,
        ChallengeVisual,

        Cta,
        NewsletterSmall,
        NewsletterMedium,
        Original,
        OriginalOptimized,
        Transformed,
        OriginalCrop,

        Hd1920,

        Insights,
        InsightsEdit,

        AdminVideoPlayer,

        Facebook,

        Ratio169,

        TransformationSource,

        CompanyLogoMedium,
        CompanyLogoSmall,

        Ratio191,
        RatioForced191,


        LargeWPoll,
        LargeWQuizz,
        LargeWVideo,

        /// <summary>
        /// Newsletter sizes come in small, medium and large triples for each attachment kind, here
        /// Poll at 50 to 52.
        /// </summary>
        NewsletterSmallWPoll,
        NewsletterMediumWPoll,
        NewsletterLargeWPoll,

        NewsletterSmallWQuizz,
        NewsletterMediumWQuizz,
        NewsletterLargeWQuizz,

        NewsletterSmallWVideo,
        NewsletterMediumWVideo,
        NewsletterLargeWVideo,

        NewsletterContainerFit,
        Tiny,
        ChannelThumbnail,
        ChannelWallBackground,
        AlbumLarge,
        AlbumMedium,
        Automatic,
        ExtraExtraMedium,
        FullSizeLocked,
        Img3,
        ListItem,
        Live,
        Media512,
        MediumSquare,
        Normal,
        PostThumbOrig,
        Profile,
        SmallRounded,
        VideoThumbnailMiddle,
        Wide,
        XSmall,
        XXLarge,
        Sq300,
        Desktop,
        Tribune,
        /// <summary>
        /// X320 is last at 84; append new sizes after it so earlier values stay the same.
        /// </summary>
        X320
    }
}
