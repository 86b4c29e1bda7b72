/*
 * Classifies post states into groups such as pending, accepted, refused and removed, and builds
 * transition checks on top of those groups from pairs of old and new states. Other predicates
 * decide where a state may appear: list actions, calendar filters, search and Cosmos loading,
 * campaigns and newsletters. GetTradHistory builds a label key from the state name. Each method
 * depends only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Post
{
    public static class PostSocStateSdoExtension
    {
        /// <summary>
        /// Only the listed states are editable, so deleted, archived and proposed return false.
        /// Each call allocates a new list.
        /// </summary>
        public static bool IsEditableByPostCreator(this PostSocStateSdo pss)
        {
            return new List<PostSocStateSdo>()
            {
                PostSocStateSdo.none,
                PostSocStateSdo.draft,
                PostSocStateSdo.published,
                PostSocStateSdo.validated,
                PostSocStateSdo.waitingvalidation,
                PostSocStateSdo.refused,
                PostSocStateSdo.hiddendraft,
                PostSocStateSdo.processing,
                PostSocStateSdo.processingerror,
                PostSocStateSdo.bookmark
            }.Contains(pss);
        }

        /// <summary>
        /// Example: published gives "PSS_PUBLISHED". Uppercasing uses the invariant culture, so the
        /// key does not vary with the thread culture.
        /// </summary>
        public static string GetTradHistory(this PostSocStateSdo state)
        {
            return string.Format("PSS_{0}", state.ToString().ToUpperInvariant());
        }

        /// <summary>
        /// Pending includes none, the drafts, bookmark and the processing states, so a draft moving
        /// to published also returns true here.
        /// </summary>
        public static bool IsChangingForAccepted(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            return oldState.IsPendingState() && state.IsAcceptedState();
        }

        /// <summary>
        /// Example: published back to waitingvalidation gives true, while published to deleted
        /// gives false because deleted is not pending.
        /// </summary>
        public static bool IsChangingForPendingFromAccepted(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            return oldState.IsAcceptedState() && state.IsPendingState();
        }

        public static bool IsChangingForAcceptedFromAccepted(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            return oldState.IsAcceptedState() && state.IsAcceptedState();
        }

        /// <summary>
        /// This is narrower than the pending check: only draft and bookmark qualify as the old
        /// state, not hiddendraft or waitingvalidation.
        /// </summary>
        public static bool IsChangingForAcceptedFromDraft(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            return (oldState == PostSocStateSdo.draft || oldState == PostSocStateSdo.bookmark) && state.IsAcceptedState();
        }

        /// <summary>
        /// Refused counts as removed, so refused to validated gives true here and false in
        /// IsChangingForAccepted.
        /// </summary>
        public static bool IsChangingForAcceptedFromRemoved(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            return oldState.IsRemovedState() && state.IsAcceptedState();
        }

        public static bool IsChangingForAcceptedUgc(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            // This is the same test as IsChangingForAccepted, so both give identical results for
            // every pair of states.
            return oldState.IsPendingState() && state.IsAcceptedState();
        }

        public static bool IsAcceptedState(this PostSocStateSdo pss)
        {
            // Proposed counts as accepted even though it is not in the editable list.
            return pss == PostSocStateSdo.validated || pss == PostSocStateSdo.published || pss == PostSocStateSdo.proposed;
        }

        public static bool IsChangingForRefused(this PostSocStateSdo state, PostSocStateSdo oldState)
        {
            // An actual change is required, so refused to refused gives false.
            return oldState != state && state.IsRefusedState();
        }

        public static bool IsRefusedState(this PostSocStateSdo pss)
        {
            return pss == PostSocStateSdo.refused;
        }

        public static bool IsRemovedState(this PostSocStateSdo pss)
        {
            // Removed overlaps refused, so a refused state passes both this check and
            // IsRefusedState.
            return (pss == PostSocStateSdo.refused || pss == PostSocStateSdo.deleted || pss == PostSocStateSdo.archived);
        }

        /// <summary>
        /// Return whether a <see cref="PostSocStateSdo"/> is considered "pending" (waiting review).
        /// </summary>
        /// <param name="pss">
        /// The postsoc state.
        /// </param>
        /// <returns>
        /// True if waitingvalidation, none, a draft, a bookmark or processing.
        /// </returns>
        public static bool IsPendingState(this PostSocStateSdo pss)
        {
            // Pending and accepted share no state, so no pair can be both a change into accepted
            // and a change from accepted back to pending.
            return pss == PostSocStateSdo.waitingvalidation
                || pss == PostSocStateSdo.none
                || pss == PostSocStateSdo.hiddendraft
                || pss == PostSocStateSdo.draft
                || pss == PostSocStateSdo.bookmark
                || pss == PostSocStateSdo.processing
                || pss == PostSocStateSdo.processingerror;
        }

        /// <summary>
        /// Return whether a <see cref="PostSocStateSdo"/> is before the validation step.
        /// </summary>
        /// <param name="pss">
        /// The postsoc state.
        /// </param>
        /// <returns>
        /// True if none, draft, bookmark or hiddendraft.
        /// </returns>
        public static bool IsBeforeValidation(this PostSocStateSdo pss)
        {
            // Every state here is also pending; waitingvalidation and the processing states are
            // pending without being before validation.
            return pss == PostSocStateSdo.none
                || pss == PostSocStateSdo.draft
                || pss == PostSocStateSdo.bookmark
                || pss == PostSocStateSdo.hiddendraft;
        }

        public static bool CanBePicked(this PostSocStateSdo pss)
        {
            // Only bookmark is excluded; every other state, including deleted, can be picked.
            return pss != PostSocStateSdo.bookmark;
        }

        public static bool IsUgcListArchive(this PostSocStateSdo pss)
        {
            // Only validated and published return true. The archive and delete lists are disjoint,
            // so no state offers both actions.
            return !pss.IsUgcListDelete() && (pss == PostSocStateSdo.validated
            || pss == PostSocStateSdo.published);
        }

        public static bool IsUgcListDelete(this PostSocStateSdo pss)
        {
            // States in neither list, such as none, hiddendraft, processing, proposed and deleted,
            // offer neither archive nor delete.
            return pss == PostSocStateSdo.draft
                || pss == PostSocStateSdo.waitingvalidation
                || pss == PostSocStateSdo.bookmark
                || pss == PostSocStateSdo.archived
                || pss == PostSocStateSdo.refused
                || pss == PostSocStateSdo.processingerror;
        }

        public static bool CanBeRefused(this PostSocStateSdo pss)
        {
            // Refusing is allowed only from these three states, so an already refused post or a
            // draft cannot be refused.
            return pss == PostSocStateSdo.published || pss == PostSocStateSdo.waitingvalidation || pss == PostSocStateSdo.validated;
        }

        public static bool IsInList(this PostSocStateSdo pss, List<PostSocStateSdo> list)
        {
            // ToList copies the list before searching, and a null list makes ToList throw
            // ArgumentNullException.
            return list.ToList().Contains(pss);
        }

        public static bool IsDisplayedInCalendarFilters(this PostSocStateSdo pss)
        {
            // Hidden drafts, bookmarks, processing and removed states are kept out of calendar
            // filters.
            return pss == PostSocStateSdo.validated
                || pss == PostSocStateSdo.published
                || pss == PostSocStateSdo.draft
                || pss == PostSocStateSdo.waitingvalidation;
        }

        public static bool IsLoadedIntoSearch(this PostSocStateSdo pss)
        {
            // Hidden drafts skip search loading but still pass the Cosmos check, which excludes
            // only deleted.
            return pss != PostSocStateSdo.hiddendraft && pss != PostSocStateSdo.deleted;
        }

        public static bool IsLoadedIntoCosmos(this PostSocStateSdo pss)
        {
            return pss != PostSocStateSdo.deleted;
        }

        public static bool CanBeAddedToCampaign(this PostSocStateSdo? pss)
        {
            // A missing state is treated as allowed, as are none, published and validated.
            return !pss.HasValue
                || pss == PostSocStateSdo.none
                || pss == PostSocStateSdo.published
                || pss == PostSocStateSdo.validated;
        }

        public static bool CanBeAddedToNewsletter(this PostSocStateSdo? pss)
        {
            // This is stricter than the campaign check because validated is not accepted, so a
            // validated state that is not published gives false.
            return !pss.HasValue
                || pss == PostSocStateSdo.none
                || pss == PostSocStateSdo.published;
        }
    }
}
