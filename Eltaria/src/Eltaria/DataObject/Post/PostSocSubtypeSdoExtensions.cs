using Eltaria.DataObject.Share;
using Eltaria.DataObject.Subscription;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.DataObject.Post
{
    public static class PostSocSubtypeSdoExtensions
    {
        public static bool IsQuickPoll(this PostSocSubtypeSdo? pss)
        {
            // Null gives false; both the admin quick poll and the user quick poll count as quick
            // polls.
            return pss.HasValue && pss.Value is PostSocSubtypeSdo.poll_quick or PostSocSubtypeSdo.poll_quick_user;
        }

        public static bool IsSurvey(this PostSocSubtypeSdo? pss)
        {
            return pss.HasValue && pss.Value == PostSocSubtypeSdo.poll_survey;
        }

        public static bool IsSmc(this PostSocSubtypeSdo? pss)
        {
            // The HasValue check is redundant with IsSurvey, so this is true exactly when the
            // subtype is poll_survey.
            return pss.HasValue && pss.IsSurvey();
        }

        /// <summary>
        /// Use to chose the default proposition in the share button given to the user when he opens this popin
        /// </summary>
        /// <returns>The default sharr choice if any (null otherwise)</returns>
        static public ShareByMailLinkTypeSdo? DefaultShareByMailLinkType(this PostSocSubtypeSdo st)
        {
            // Only usc_url and none get no default; every other subtype, including a quick poll,
            // defaults to ViewPost.
            switch (st)
            {
                case PostSocSubtypeSdo.usc_url:
                case PostSocSubtypeSdo.none:
                    return null;
                default:
                    return ShareByMailLinkTypeSdo.ViewPost;
            }
        }
    }
}
