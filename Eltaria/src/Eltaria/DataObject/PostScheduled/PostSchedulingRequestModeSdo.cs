using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.PostScheduled
{
    /// <summary>
    /// L'intervalle de temps sur lequel la liste des posts planifiées est requêtée
    /// </summary>
    public enum PostSchedulingRequestModeSdo
    {
        /// <summary>
        /// The Display names are resource keys. Day = 0, Week = 1 and Month = 2, so an unset value
        /// means Day.
        /// </summary>
        [Display(Name = "PostSchedulingModeSdo_Day")]
        Day,

        [Display(Name = "PostSchedulingModeSdo_Week")]
        Week,

        [Display(Name = "PostSchedulingModeSdo_Month")]
        Month
    }
}
