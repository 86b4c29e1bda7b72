using System;

namespace Eltaria.DataObject.Post.Schedule
{
    /// <summary>
    /// Pour faire  des recherches sur les SocialAction et le post associé sur 3 états bien pratique (calculé automatiquement à partir des colonnes SharedAt ScheduledFor ScheduleCanceledAt
    /// Affichage théorique possible en Kendo :
    /// Planned => ScheduledStateSdo = 0 AND ScheduledFor > DateTime.UtcNow
    /// Canceled => ScheduledCanceledAt HAS VALUE
    /// Shared => SharedAt HAS VALUE
    /// </summary>
    public enum PostScheduledStateSdo
    {
        /// <summary>
        /// Implicit ordinals: PLANNED = 0, WAITING_FOR_TREATMENT = 1 and SHARED = 2 up to
        /// SECURITY_CANCELED = 5. The obsolete member must stay, or every later value shifts down
        /// by one.
        /// </summary>
        PLANNED,
        
        /// <summary>
        /// depuis le passage sur évènements planifiés... plus besoin d'un worker qui change cet état - à nettoyer post MEP
        /// </summary>
        [Obsolete("depuis le passage sur évènements planifiés... plus besoin d'un worker qui change cet état - à nettoyer post MEP")]
        WAITING_FOR_TREATMENT,
        SHARED,
        CANCELED,
        ERROR,
        SECURITY_CANCELED,
    }
}
