using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.SocialActions
{
    public enum ScheduledStateSdo
    {
        /// <summary>
        /// Same first five ordinals as PostScheduledStateSdo. The obsolete WAITING_FOR_TREATMENT =
        /// 1 is kept so that SHARED stays 2.
        /// </summary>
        PLANNED,
        
        /// <summary>
        /// depuis le passage sur évènements planifiés... plus besoin d'un worker qui change cet état - à nettoyer post MEP
        /// </summary>
        [Obsolete("depuis le passage sur évènements planifiés... plus besoin d'un worker qui change cet état - à nettoyer post MEP")]
        WAITING_FOR_TREATMENT,
        SHARED,
        CANCELED,
        ERROR
    }
}
