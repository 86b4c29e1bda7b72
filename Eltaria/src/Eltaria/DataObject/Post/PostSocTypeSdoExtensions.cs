/*
 * Classifies post types (PostSocTypeSdo), often together with a subtype, and maps them to UI text
 * keys, placeholder image paths, share defaults, display types and UGC creation types. Every
 * method is a pure static mapping with no shared state, so the methods can be called in any order.
 * Some mappings fall back to a default for unlisted types, while EvaluatePostDisplayType and
 * GetCreateContentUgcTypeSdo throw ArgumentOutOfRangeException instead. Several methods reuse one
 * another: the points rule reuses IsUgcContent, and the mention-notification rule reuses IsLive.
 */
using System;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.DataObject.Post
{
    public static class PostSocTypeSdoExtensions
    {
        /// <summary>
        /// True for every type except match; IsAnonymizedType below applies the same rule.
        /// </summary>
        public static bool IsAutoRemoveEnabled(this PostSocTypeSdo postSocType)
        {
            return postSocType != PostSocTypeSdo.match;
        }

        public static bool IsAnonymizedType(this PostSocTypeSdo postSocType)
        {
            return postSocType != PostSocTypeSdo.match;
        }

        /// <summary>
        /// True if the post type is considered as legacy.
        /// </summary>
        public static bool IsObsolete(this PostSocTypeSdo postSocType)
        {
            return postSocType == PostSocTypeSdo.video;
        }

        /// <summary>
        /// usc and idea always count as UGC; a poll counts only with subtype poll_quick_user, so a
        /// poll with a null subtype gives false.
        /// </summary>
        public static bool IsUgcContent(this PostSocTypeSdo postSocType, PostSocSubtypeSdo? postSocSubtype)
        {
            return postSocType switch
            {
                PostSocTypeSdo.usc or PostSocTypeSdo.idea => true,
                PostSocTypeSdo.poll => postSocSubtype == PostSocSubtypeSdo.poll_quick_user,
                _ => false
            };
        }

        // set to false if you don't want UGC contents to win points when accepted
        public static bool IsPossibleToWinPointsForUscAccepted(this PostSocTypeSdo postSocTypeSdo,
            PostSocSubtypeSdo? postSocSubtype)
        {
            // Returns exactly the IsUgcContent result, so the UGC types listed there are the ones
            // that can win points.
            return postSocTypeSdo.IsUgcContent(postSocSubtype);
        }

        /// <summary>
        /// Returns a localization key rather than display text.
        /// </summary>
        public static string GetTextKey(this PostSocTypeSdo pst, PostSocSubtypeSdo? pss = null)
        {
            switch (pst)
            {
                case PostSocTypeSdo.none:
                    return "MANAGECONTENT_QUICKFILTER_POSTTYPE_ALL";
                case PostSocTypeSdo.edito:
                    return "MANAGECONTENT_QUICKFILTER_POSTTYPE_CREATION";
                case PostSocTypeSdo.imported:
                    return "MANAGECONTENT_QUICKFILTER_POSTTYPE_IMPORT";
                case PostSocTypeSdo.news:
                    return "MANAGECONTENT_QUICKFILTER_POSTTYPE_INTERNAL";
                case PostSocTypeSdo.quiz:
                    return "MANAGECONTENT_QUICKFILTER_POSTTYPE_QUIZZ";
                case PostSocTypeSdo.poll:
                    // Only a poll whose subtype is poll_survey gets the survey key; any other
                    // subtype, or null, gets the plain poll key.
                    return pss.HasValue && pss.IsSurvey() ? "MANAGECONTENT_QUICKFILTER_POSTTYPE_POLL_SURVEY" : "MANAGECONTENT_QUICKFILTER_POSTTYPE_POLL";
            }

            // Any type without its own case gets a key built from its enum name, e.g. usc gives
            // "MANAGECONTENT_QUICKFILTER_POSTTYPE_USC".
            return "MANAGECONTENT_QUICKFILTER_POSTTYPE_" + pst.ToString().ToUpperInvariant();
        }

        public static string GetDefaultAvatarImagePath(this PostSocTypeSdo postType, string cdnImageUrl,
            PostSocSubtypeSdo? psSubType = null)
        {
            // usc and idea return early, so their subtype is never used for the image.
            switch (postType)
            {
                case PostSocTypeSdo.usc:
                case PostSocTypeSdo.idea:
                    return $"{cdnImageUrl}/noimage.png";
            }

            // ps holds the tile image file name, which a subtype may later replace.
            string ps;
            switch (postType)
            {
                case PostSocTypeSdo.news:
                    ps = "newsIntern";
                    break;
                
                case PostSocTypeSdo.quiz:
                    ps = "quizz";
                    break;
                
                case PostSocTypeSdo.poll:
                    ps = "sondage";
                    break;

                case PostSocTypeSdo.edito:
                case PostSocTypeSdo.cta:
                case PostSocTypeSdo.html:
                case PostSocTypeSdo.content:
                case PostSocTypeSdo.video:
                case PostSocTypeSdo.live:
                case PostSocTypeSdo.publish:
                    ps = postType.ToString();
                    break;
                
                // Any type not listed, such as none, imported or match, gets the generic picto
                // without checking the subtype.
                default:
                    return $"{cdnImageUrl}/picto42_so.png";
            }

            // Any subtype that has a value, including PostSocSubtypeSdo.none, replaces the
            // type-based name, e.g. poll with poll_survey gives wall/picto-tuile/poll_survey.png
            // instead of sondage.png.
            if (psSubType.HasValue)
            {
                ps = psSubType.Value.ToString();
            }

            // With cdnImageUrl X, quiz and no subtype gives X/wall/picto-tuile/quizz.png.
            return $"{cdnImageUrl}/wall/picto-tuile/{ps}.png";
        }

        /// <summary>
        /// live is the only type whose comments are not shown in the newsfeed.
        /// </summary>
        public static bool CommentsAreDisplayedInNewsfeed(this PostSocTypeSdo postType)
            => postType is not PostSocTypeSdo.live;

        public static bool IsLive(this PostSocTypeSdo postType)
            => postType == PostSocTypeSdo.live;
        
        public static bool IsQuiz(this PostSocTypeSdo postType) 
            => postType == PostSocTypeSdo.quiz;

        // If false the edges won't fire any notification when mentionning members in comments
        public static bool FireNotifWhenMentionInComment(this PostSocTypeSdo postType)
            => !postType.IsLive();

        /// <summary>
        /// Use to chose the default proposition in the share button given to the user when he opens this popin
        /// </summary>
        /// <returns>The default sharr choice if any (null otherwise)</returns>
        static public ShareByMailLinkTypeSdo? DefaultShareByMailLinkType(this PostSocTypeSdo t)
        {
            // Six types get no default; every other type, including news, quiz, poll and live,
            // defaults to ViewPost.
            switch(t) {
                case PostSocTypeSdo.none :
                case PostSocTypeSdo.edito:
                case PostSocTypeSdo.imported:
                case PostSocTypeSdo.usc:
                case PostSocTypeSdo.video:
                case PostSocTypeSdo.publish:
                    return null;

                default:
                    return ShareByMailLinkTypeSdo.ViewPost;
            }
        }

        /// <summary>
        /// Type only in combination with the post type
        /// </summary>
        static public bool CanBeBookmarked(this PostSocTypeSdo t, PostSocSubtypeSdo st)
        {
            // The listed types can never be bookmarked, whatever their subtype.
            switch (t)
            {
                case PostSocTypeSdo.cta:
                case PostSocTypeSdo.html:
                case PostSocTypeSdo.poll:
                case PostSocTypeSdo.publish:
                case PostSocTypeSdo.quiz:
                case PostSocTypeSdo.live:
                case PostSocTypeSdo.match:
                    return false;

                default:
                    // The remaining types can be bookmarked unless the subtype is a quick poll
                    // (poll_quick or poll_quick_user).
                    return st is not (PostSocSubtypeSdo.poll_quick or PostSocSubtypeSdo.poll_quick_user);
            }
        }

        /// <summary>
        /// news and content always allow a main video; usc allows it only with subtype usc_nourl;
        /// every other case, including a null subtype, gives false. CanHaveMainAudio uses the same
        /// rule.
        /// </summary>
        public static bool CanHaveMainVideo(this PostSocTypeSdo t, PostSocSubtypeSdo? st)
        {
            bool res;
            switch (t)
            {
                case PostSocTypeSdo.news:
                case PostSocTypeSdo.usc when st == PostSocSubtypeSdo.usc_nourl:
                case PostSocTypeSdo.content:
                    res = true;
                    break;

                default:
                    res = false;
                    break;
            }
            return res;
        }

        public static bool CanHaveMainAudio(this PostSocTypeSdo t, PostSocSubtypeSdo? st)
        {
            bool res;
            switch (t)
            {
                case PostSocTypeSdo.news:
                case PostSocTypeSdo.usc when st == PostSocSubtypeSdo.usc_nourl:
                case PostSocTypeSdo.content:
                    res = true;
                    break;

                default:
                    res = false;
                    break;
            }
            return res;
        }

        /// <summary>
        /// False for the seven listed types, true for all others, such as none, edito, news, usc,
        /// idea, video and content.
        /// </summary>
        public static bool IsTypeAllowingPreviewButtonDisplay(this PostSocTypeSdo pst)
            => pst switch { PostSocTypeSdo.cta or PostSocTypeSdo.html or PostSocTypeSdo.imported or PostSocTypeSdo.quiz or PostSocTypeSdo.poll or PostSocTypeSdo.live or PostSocTypeSdo.publish => false, _ => true };

        /// <summary>
        /// targetNetwork is read only for publish posts, where it must be twitter, facebook or
        /// linkedin; otherwise publish throws, including when the default null is passed. A poll
        /// with an unexpected subtype, a usc with a null or non-usc subtype, and match or any
        /// unlisted type all throw ArgumentOutOfRangeException.
        /// </summary>
        public static PostDisplayTypeSdo EvaluatePostDisplayType(this PostSocTypeSdo postSocType, PostSocSubtypeSdo? postSocSubtype, SocialNetworkNameSdo? targetNetwork = null)
        {
            return postSocType switch
            {
                PostSocTypeSdo.none => PostDisplayTypeSdo.None,
                PostSocTypeSdo.edito => PostDisplayTypeSdo.Edito,
                PostSocTypeSdo.imported => PostDisplayTypeSdo.Imported,
                PostSocTypeSdo.news => PostDisplayTypeSdo.News,
                PostSocTypeSdo.quiz => PostDisplayTypeSdo.Quiz,
                PostSocTypeSdo.poll => postSocSubtype switch
                {
                        null => PostDisplayTypeSdo.AdminPoll,
                        PostSocSubtypeSdo.none => PostDisplayTypeSdo.AdminPoll,
                        PostSocSubtypeSdo.poll_quick => PostDisplayTypeSdo.AdminPoll,
                        PostSocSubtypeSdo.poll_quick_user => PostDisplayTypeSdo.UgcPoll,
                        PostSocSubtypeSdo.poll_survey => PostDisplayTypeSdo.SupportMyCause,
                        _ => throw new ArgumentOutOfRangeException()
                },
                PostSocTypeSdo.usc => postSocSubtype switch
                {
                    PostSocSubtypeSdo.usc_nourl => PostDisplayTypeSdo.UgcWrite,
                    PostSocSubtypeSdo.usc_url => PostDisplayTypeSdo.UgcLink,
                    PostSocSubtypeSdo.usc_linkedin_imported => PostDisplayTypeSdo.UgcLinkedinImported,
                    _ => throw new ArgumentOutOfRangeException()
                },
                PostSocTypeSdo.cta => PostDisplayTypeSdo.Cta,
                PostSocTypeSdo.idea => PostDisplayTypeSdo.UgcIdea,
                PostSocTypeSdo.publish => targetNetwork switch
                {
                    SocialNetworkNameSdo.twitter => PostDisplayTypeSdo.UgcTwitter,
                    SocialNetworkNameSdo.facebook => PostDisplayTypeSdo.UgcFacebook,
                    SocialNetworkNameSdo.linkedin => PostDisplayTypeSdo.UgcLinkedin,
                    _ => throw new ArgumentOutOfRangeException(nameof(targetNetwork), targetNetwork, null)
                },
                PostSocTypeSdo.html => PostDisplayTypeSdo.Html,
                PostSocTypeSdo.content => PostDisplayTypeSdo.Content,
                PostSocTypeSdo.video => PostDisplayTypeSdo.Video,
                PostSocTypeSdo.live => PostDisplayTypeSdo.Live,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        /// <summary>
        /// Only usc, idea and poll can map to a creation type; any other type throws.
        /// </summary>
        public static CreateContentUgcTypeSdo GetCreateContentUgcTypeSdo(this PostSocTypeSdo postSocType, PostSocSubtypeSdo? subtype, bool hasVideo, bool hasAudio)
        {
            // The guarded usc and poll arms must come before the unguarded usc and poll arms,
            // because a switch expression takes the first arm that matches.
            return postSocType switch
            {
                PostSocTypeSdo.usc when subtype == PostSocSubtypeSdo.usc_url => CreateContentUgcTypeSdo.Link,
                PostSocTypeSdo.usc when subtype == PostSocSubtypeSdo.usc_linkedin_imported => CreateContentUgcTypeSdo.LinkedinImported,
                PostSocTypeSdo.usc when subtype == PostSocSubtypeSdo.usc_nourl => hasVideo ? CreateContentUgcTypeSdo.Video :
                    hasAudio ? CreateContentUgcTypeSdo.Audio : CreateContentUgcTypeSdo.Photo,
                PostSocTypeSdo.usc => throw new ArgumentOutOfRangeException(nameof(postSocType)),

                PostSocTypeSdo.idea => CreateContentUgcTypeSdo.Idea,

                PostSocTypeSdo.poll when subtype == PostSocSubtypeSdo.poll_quick_user => CreateContentUgcTypeSdo.Poll,
                PostSocTypeSdo.poll => throw new ArgumentOutOfRangeException(nameof(subtype)),
                
                _ => throw new ArgumentOutOfRangeException(nameof(postSocType))
            };
        }
    }
}
