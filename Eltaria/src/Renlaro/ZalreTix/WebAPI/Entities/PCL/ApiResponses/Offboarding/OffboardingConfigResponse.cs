/*
 * Carries an offboarding process configuration back to the caller: whether it is on, its frequency
 * and type, and an optional next confirmation date.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Offboarding.Enums;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Offboarding
{
    public class OffboardingConfigResponse: ControllerResponsePcl
    {
        public bool IsEnabled { get; set; }
        public OffboardingProcessFrequencySdo Frequency { get; set; }
        public OffboardingProcessTypeSdo Type { get; set; }
        public DateTime? NextConfirmation { get; set; }


        /// <summary>
        /// Kept only for backward compatibility, as its Obsolete attribute states; nothing in this
        /// class sets it.
        /// </summary>
        [Obsolete("Retrocompatibilité - Supprimer après le 27/08/2020")]
        public int DaysUntilReminder { get; set; }
    }
}
