/*
 * Derives per-style media rules from MediaStyleSdo: whether the media can be anonymized with a
 * post, whether it can be linked to PostSoc content, a temp cleanup delay, visibility and
 * transformation type. Embed styles are detected by the enum name's "Embed" suffix. GetVisibility
 * checks that rule first, so the fixed Org visibility of embed styles wins over its switch.
 */
namespace Eltaria.DataObject.Media
{
    using System;
    using System.Linq;

    public static class MediaStyleSdoExtensions
    {
        #region Methods

        /// <summary>
        /// Library, theme background and default poll, SMC and quiz pictures return false. Every
        /// other style returns true.
        /// </summary>
        public static bool CanBeAnonymizedWithPost(this MediaStyleSdo s)
        {
            switch (s)
            {
                case MediaStyleSdo.MediaLibrary:
                case MediaStyleSdo.MediaLibraryEmbed:
                case MediaStyleSdo.ThemeBackground:
                case MediaStyleSdo.DefaultPollPicture:
                case MediaStyleSdo.DefaultSMCPicture:
                case MediaStyleSdo.DefaultQuizzPicture:
                    return false;

                default:
                    return true;
            }
        }

        public static bool CanBeLinkedToPostSocContent(this MediaStyleSdo s)
        {
            // The array is built on each call and compared by integer value. Adding a style means
            // adding its cast here.
            return new int[]
            {
                (int)MediaStyleSdo.Logo, //0
                (int)MediaStyleSdo.Sam, //2
                (int)MediaStyleSdo.Ugc, //4
                (int)MediaStyleSdo.ProfileAvatar, //8
                (int)MediaStyleSdo.User, //11
                (int)MediaStyleSdo.PostContent, //12
                (int)MediaStyleSdo.Newsletter, //16
                (int)MediaStyleSdo.Publishing, //25
                (int)MediaStyleSdo.PostSoc, //27
                (int)MediaStyleSdo.PostSocEmbed, //28
                (int)MediaStyleSdo.ChatMessageMedia, //30
                (int)MediaStyleSdo.ChatMessageManagedMedia, //31
                (int)MediaStyleSdo.SurveyAnswerFile //34
            }.Contains((int)s);
        }

        /// <summary>
        /// Returns 89 days for TempPreviewPdf, 730 days for LinkedInPdfMedia and null for every
        /// other style.
        /// </summary>
        public static TimeSpan? CleanupTempMediaAfterGivenPeriod(this MediaStyleSdo s)
        {
            if (s == MediaStyleSdo.TempPreviewPdf)
            {
                return TimeSpan.FromDays(89);
            }

            if (s == MediaStyleSdo.LinkedInPdfMedia)
            {
                return TimeSpan.FromDays(730);
            }

            return null;
        }

        public static MediaVisibilitySdo GetVisibility(this MediaStyleSdo s)
        {
            // Example: PostSocEmbed ends with "Embed", so it returns Org here and never reaches
            // the switch. DocumentRepository reaches the switch and returns Private.
            var fixedVisibility = GetFixedVisibility(s);
            if (fixedVisibility.HasValue)
            {
                return fixedVisibility.Value;
            }

            switch (s)
            {
                case MediaStyleSdo.ChatMessageDocument:
                case MediaStyleSdo.ChatMessageManagedDocument:
                case MediaStyleSdo.UserRequestResponseFile:
                case MediaStyleSdo.SurveyAnswerFile:
                    return MediaVisibilitySdo.Org;

                case MediaStyleSdo.DocumentRepository:
                    return MediaVisibilitySdo.Private;

                default:
                    return MediaVisibilitySdo.Public;
            }
        }

        public static MediaTransformationTypeSdo GetTransformationType(this MediaStyleSdo s)
        {
            // Only Logo, ProfileAvatar and ChallengeCover get ImageCrop. All other styles get
            // None.
            switch (s)
            {
                case MediaStyleSdo.Logo:
                case MediaStyleSdo.ProfileAvatar:
                case MediaStyleSdo.ChallengeCover:
                    return MediaTransformationTypeSdo.ImageCrop;

                default:
                    return MediaTransformationTypeSdo.None;
            }
        }

        public static bool IsEmbed(this MediaStyleSdo s)
        {
            // This depends on enum member names, so renaming a member changes the result. An
            // undefined numeric value prints as a number, so it never counts as an embed.
            return s.ToString().EndsWith("Embed");
        }

        public static bool IsMediaLibraryItem(this MediaStyleSdo s)
        {
            return s == MediaStyleSdo.MediaLibrary || s == MediaStyleSdo.MediaLibraryEmbed;
        }

        public static MediaVisibilitySdo? GetFixedVisibility(this MediaStyleSdo s)
        {
            return IsEmbed(s) ? (MediaVisibilitySdo?)MediaVisibilitySdo.Org : null;
        }

        #endregion Methods
    }
}
