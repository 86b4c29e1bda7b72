/*
 * Each filter carries a Display name used as its label, and values follow position, from State 0
 * to Stop 8, so inserting a filter shifts every later value.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.SocialAccount.List
{
    /// <summary>
    /// Represent all permitted filters for social account list
    /// </summary>
    public enum SocialAccountListFilterFieldSdo
    {
        [Display(Name = "SocialAccountListInterfaceFilterState")]
        State,

        [Display(Name = "SocialAccountListInterfaceFilterNetwork")]
        Network,

        [Display(Name = "SocialAccountListInterfaceFilterChannel")]
        Channel,

        /// <summary>
        /// Language is labelled with the ExternalId filter key, so its Display name does not match
        /// the member.
        /// </summary>
        [Display(Name = "SocialAccountListInterfaceFilterExternalId")]
        Language,

        [Display(Name = "SocialAccountListInterfaceFilterOfficial")]
        Official,

        [Display(Name = "SocialAccountListInterfaceFilterModerated")]
        Moderated,

        [Display(Name = "SocialAccountListInterfaceFilterNewsletter")]
        Newsletter,

        /// <summary>
        /// Share uses a SocialAccountDetails key, unlike the SocialAccountListInterfaceFilter
        /// prefix shared by every other filter here.
        /// </summary>
        [Display(Name = "SocialAccountDetailsUiShare")]
        Share,

        [Display(Name = "SocialAccountListInterfaceFilterStop")]
        Stop,
    }
}
