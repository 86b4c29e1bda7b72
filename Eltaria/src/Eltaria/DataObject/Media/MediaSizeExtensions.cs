using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Media
{
    public static class MediaSizeExtensions
    {
        /// <summary>
        /// ForceKeepTransparency reads membership of this list, not the names. SmallOff and
        /// MediumOff are not in it, while sizes such as Cta and OriginalOptimized are.
        /// </summary>
        private static readonly List<MediaSize> _offTransformationSizes =
            new List<MediaSize>() { MediaSize.BadgeSmall, MediaSize.BadgeSmallOff, MediaSize.BadgeLarge, MediaSize.BadgeLargeOff,
                                    MediaSize.ChallengeVisual, MediaSize.Cta, MediaSize.OriginalOptimized, MediaSize.OriginalOriented, MediaSize.QuizPollContent,
                                    MediaSize.NewsletterMedium, MediaSize.NewsletterSmall, MediaSize.NewsletterLarge, MediaSize.TransformationSource,
                                    MediaSize.CompanyLogoMedium, MediaSize.CompanyLogoSmall, MediaSize.ChannelThumbnail, MediaSize.ChannelWallBackground };

        /// <summary>
        /// Give the amount of pixels describing each width of media, or match the given width if it is a dynamic size.
        /// </summary>
        public static int GetSizeInPixel(this MediaSize size, int width)
        {
            // Sizes with no case here return the caller's width unchanged, so every Original size
            // follows the given width. Several sizes share a width, so the width alone cannot tell
            // which size was asked for.
            switch (size)
            {
                case MediaSize.Tiny:
                    return 30;
                case MediaSize.Small:
                case MediaSize.SmallCrop:
                case MediaSize.SmallOff:
                case MediaSize.BadgeSmall:
                case MediaSize.BadgeSmallOff:
                case MediaSize.NewsletterSmall:
                case MediaSize.CompanyLogoSmall:
                case MediaSize.NewsletterSmallWPoll:
                case MediaSize.NewsletterSmallWQuizz:
                case MediaSize.NewsletterSmallWVideo:
                    return 100;
                case MediaSize.SmallCenterCropOriented:
                    return 120;
                case MediaSize.Thumbnail:
                case MediaSize.MobileSmall:
                case MediaSize.ChallengeVisual:
                    return 200;
                case MediaSize.CompanyLogoMedium:
                    return 245;
                case MediaSize.MobileSquareMedium:
                    return 250;
                case MediaSize.Medium:
                case MediaSize.MediumOff:
                case MediaSize.MediumCrop:
                case MediaSize.MediumCenterCrop:
                case MediaSize.BadgeLarge:
                case MediaSize.BadgeLargeOff:
                case MediaSize.NewsletterMedium:
                case MediaSize.NewsletterMediumWPoll:
                case MediaSize.NewsletterMediumWQuizz:
                case MediaSize.NewsletterMediumWVideo:
                case MediaSize.ChannelThumbnail:
                    return 300;
                case MediaSize.Intermediate:
                case MediaSize.Wall:
                case MediaSize.MobileMedium:
                case MediaSize.QuizPollContent:
                case MediaSize.Cta:
                    return 500;
                case MediaSize.NewsletterContainerFit:
                    return 560;
                case MediaSize.NewsletterLarge:
                case MediaSize.NewsletterLargeWPoll:
                case MediaSize.NewsletterLargeWQuizz:
                case MediaSize.NewsletterLargeWVideo:
                    return 600;
                case MediaSize.Ratio169:
                case MediaSize.Ratio191:
                case MediaSize.RatioForced191:
                    return 720;
                case MediaSize.High:
                case MediaSize.Large:
                case MediaSize.Detail:
                case MediaSize.LargeWPoll:
                case MediaSize.LargeWQuizz:
                case MediaSize.LargeWVideo:
                    return 800;
                case MediaSize.Extra:
                case MediaSize.ExtraLarge:
                    return 1080;
                case MediaSize.Mobile:
                    return 960;
                case MediaSize.MobileExtra:
                    return 1200;
                case MediaSize.Hd1920:
                case MediaSize.TransformationSource:
                case MediaSize.ChannelWallBackground:
                    return 1920;
                default:
                    return width;
            }
        }

        /// <summary>
        /// True if the given size only perform orientation change, doing no resize/cropping.
        /// </summary>
        public static bool IsCorrectOrientationOnly(this MediaSize size)
        {
            return size == MediaSize.OriginalOriented;
        }

        /// <summary>
        /// True if the given size need to auto crop media.
        /// </summary>
        public static bool IsAutoCrop(this MediaSize size)
        {
            // MediumOff and SmallOff are auto-cropped, while the Badge Off sizes are
            // center-cropped instead.
            return new List<MediaSize>()
            {
                MediaSize.SmallCrop, MediaSize.MediumOff, MediaSize.SmallOff, MediaSize.OriginalCrop, MediaSize.MediumCrop
            }.Contains(size);
        }

        /// <summary>
        /// True if the given size need to center crop media.
        /// </summary>
        public static bool IsCenterCrop(this MediaSize size)
        {
            return new List<MediaSize>()
            {
                MediaSize.MediumCenterCrop,
                MediaSize.SmallCenterCropOriented,
                MediaSize.BadgeSmall,
                MediaSize.BadgeLarge,
                MediaSize.BadgeSmallOff,
                MediaSize.BadgeLargeOff,
                MediaSize.MobileSquareMedium
            }.Contains(size);
        }

        public static bool IsOff(this MediaSize size)
        {
            // This goes by the enum member's name, so renaming or adding a member containing "Off"
            // changes the result. It does not match _offTransformationSizes.
            return size.ToString().Contains("Off");
        }

        public static bool AutoTransformationOnly(this MediaSize size)
        {
            return size == MediaSize.SmallCenterCropOriented;
        }

        public static bool IsRatioConstrained(this MediaSize size)
        {
            switch (size)
            {
                case MediaSize.Ratio169:
                case MediaSize.Ratio191:
                case MediaSize.RatioForced191:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the three ratio-constrained sizes have a ratio. Every other size throws.
        /// </summary>
        public static double GetRatio(this MediaSize size)
        {
            switch (size)
            {
                case MediaSize.Ratio169:
                    // This is 16 / 9.
                    return 1.7777777777777777777777777777778;
                case MediaSize.Ratio191:
                case MediaSize.RatioForced191:
                    return 1.91;
                default:
                    throw new InvalidOperationException("La size '" + size + "' ne correspond pas à une size de RatioConstrained");
            }
        }

        #region const

        //permet de conserver une taille acceptable d'image en ne rendant pas trop maigre l'image, et en ne befor abusant l'utilisateur.
        private const double AcceptableDiffRatioThreshold = .44d;
        /// <summary>
        /// The outer window runs from base × 0.30 to base / 0.30. For 1.91 that is about 0.573 to
        /// 6.37, and for 16:9 about 0.533 to 5.93.
        /// </summary>
        private const double PercentageRatioThreshold = .30d;

        #endregion const

        /// <summary>
        /// Check that given ratio is acceptable for a given Size.
        /// </summary>
        public static bool IsAcceptableRatio(this MediaSize size, double ratio)
        {
            // GetRatio throws InvalidOperationException for any size outside Ratio169, Ratio191
            // and RatioForced191, so callers should check IsRatioConstrained first.
            double baseRatio = size.GetRatio();
            double acceRatioMin = baseRatio * PercentageRatioThreshold;
            double acceRatioMax = baseRatio / PercentageRatioThreshold;

            //le ratio n'est vraiment pas respecté : redimentionnement total et onerreux
            if (ratio < acceRatioMin || ratio > acceRatioMax)
            {
                // A ratio outside the outer window is accepted here, before any of the narrower
                // checks below run.
                return true;
            }

            //Si on est en paysage, le ratio doit rester paysage
            //Par défaut les tailles <hd 16:9 devrait conserver le ratio actuel.
            if (ratio <= 1)
            {
                // Past this point, a landscape ratio for Ratio191 is accepted from about 1.33 to
                // 3.41 (1.91 / 1.44 and 1.91 / 0.56), and for Ratio169 from about 1.23 to 3.17.
                // RatioForced191 is instead limited to 1.8 to 2.0, inclusive.
                return false;
            }

            //ExctraCrop a un ratio forcé a 1.91, qui doit être vraiment respecté
            if (size == MediaSize.RatioForced191)
            {
                return ratio >= 1.8d && ratio <= 2d;
            }

            //Si le ratio auto n'est pas encore respecté : cas visant les format trop 'Maigres' pour l'UI, mais pas trop rude pour l'utilisateur.
            return ratio >= baseRatio ? ratio <= (baseRatio / (1d - AcceptableDiffRatioThreshold)) : ratio >= (baseRatio / (1d + AcceptableDiffRatioThreshold));
        }

        /// <summary>
        /// Some transformation require to keep the alpha plate of an image (for transparency). PNG and GIF do natively.
        /// </summary>
        public static bool ForceKeepTransparency(this MediaSize size)
        {
            return _offTransformationSizes.Contains(size);
        }

        public static bool IsBadge(this MediaSize size)
        {
            return new List<MediaSize>() { MediaSize.BadgeSmall, MediaSize.BadgeLarge, MediaSize.BadgeSmallOff, MediaSize.BadgeLargeOff }.Contains(size);
        }

        public static bool IsNewsletterSize(this MediaSize size)
        {
            // This goes by the name prefix, so NewsletterContainerFit and the WPoll, WQuizz and
            // WVideo variants all count as newsletter sizes.
            return size.ToString().StartsWith("Newsletter");
        }
    }
}
