/*
 * Extension methods that classify a save action and map it to the post state it produces.
 */
using System;

namespace Eltaria.DataObject.Post.Edit
{
    public static class PostSaveActionTypeSdoExtensions
    {
        public static bool IsDraft(this PostSaveActionTypeSdo psa)
        {
            return psa == PostSaveActionTypeSdo.Draft;
        }

        public static bool IsPublishing(this PostSaveActionTypeSdo psa)
        {
            return psa == PostSaveActionTypeSdo.Publish;
        }

        public static bool IsWaitingValidation(this PostSaveActionTypeSdo psa)
        {
            return psa == PostSaveActionTypeSdo.StandBy;
        }

        /// <summary>
        /// True for Publish and StandBy, the two actions that go through validation; Draft, Preview
        /// and the other actions give false.
        /// </summary>
        public static bool IsValidationNeeded(this PostSaveActionTypeSdo psa)
        {
            return psa.IsPublishing() || psa.IsWaitingValidation();
        }

        /// <summary>
        /// Etat du post après l'action de sauvegarde
        /// </summary>
        public static PostSocStateSdo GetNewState(this PostSaveActionTypeSdo psa)
        {
            // Draft and Preview both lead to the draft state, so a preview never changes the
            // stored state. Each other listed action maps to its own state. For example, StandBy
            // gives waitingvalidation. Any value not listed here throws
            // ArgumentOutOfRangeException, so a new action must be added to this switch before it
            // is used.
            switch (psa)
            {
                case PostSaveActionTypeSdo.Draft:
                case PostSaveActionTypeSdo.Preview:
                    return PostSocStateSdo.draft;
                case PostSaveActionTypeSdo.StandBy:
                    return PostSocStateSdo.waitingvalidation;
                case PostSaveActionTypeSdo.Publish:
                    return PostSocStateSdo.published;
                case PostSaveActionTypeSdo.Archive:
                    return PostSocStateSdo.archived;
                case PostSaveActionTypeSdo.Delete:
                    return PostSocStateSdo.deleted;
                case PostSaveActionTypeSdo.Refuse:
                    return PostSocStateSdo.refused;
                default:
                    throw new ArgumentOutOfRangeException(nameof(psa), psa, null);
            }
        }
    }
}
