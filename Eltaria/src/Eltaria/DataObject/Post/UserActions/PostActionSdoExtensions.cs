/*
 * Decides whether a user action can move a post into a given PostSocStateSdo state. The
 * single-action overload maps each state to at most one allowed action, and the list overload asks
 * whether any action in the list qualifies.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.UserActions
{
    public static class PostActionSdoExtensions
    {
        public static bool CanTargetPostSocState(this List<PostActionSdo> postActions, PostSocStateSdo state)
        {
            // An empty list gives false; for [draft, publish] and state processing, publish
            // matches, so the result is true.
            return postActions.Exists(pa => pa.CanTargetPostSocState(state));
        }

        public static bool CanTargetPostSocState(this PostActionSdo postAction, PostSocStateSdo state)
        {
            // none, hiddendraft, suggested and any unlisted state are never targetable. proposed
            // and waitingvalidation share submit, while validated, published, processing and
            // processingerror all need publish.
            switch (state)
            {
                case PostSocStateSdo.none:
                    return false;
                case PostSocStateSdo.draft:
                    return postAction == PostActionSdo.draft;
                case PostSocStateSdo.hiddendraft:
                    return false;
                case PostSocStateSdo.suggested:
                    return false;
                case PostSocStateSdo.proposed:
                    return postAction == PostActionSdo.submit;
                case PostSocStateSdo.waitingvalidation:
                    return postAction == PostActionSdo.submit;
                case PostSocStateSdo.refused:
                    return postAction == PostActionSdo.refuse;
                case PostSocStateSdo.validated:
                case PostSocStateSdo.published:
                    return postAction == PostActionSdo.publish;
                case PostSocStateSdo.processing:
                case PostSocStateSdo.processingerror:
                    return postAction == PostActionSdo.publish;
                case PostSocStateSdo.archived:
                    return postAction == PostActionSdo.archive;
                case PostSocStateSdo.deleted:
                    return postAction == PostActionSdo.delete;
                default:
                    return false;
            }
        }
    }
}
