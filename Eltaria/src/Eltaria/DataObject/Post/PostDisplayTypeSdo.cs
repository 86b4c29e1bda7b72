/*
 * Post display types with fixed, non-contiguous values and a Display order for listing.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Eltaria.DataObject.Post
{
    public enum PostDisplayTypeSdo
    {
        /// <summary>
        /// None has no Display attribute and so no listing order; neither do Video, UgcFacebook,
        /// UgcTwitter, UgcLinkedin, SupportMyCause or UGC.
        /// </summary>
        None = 0,
        [Display(Order = 9)] Edito = 1,
        [Display(Order = 8)] Imported = 2,
        [Display(Order = 1)] News = 3,
        [Display(Order = 2)] Quiz = 4,
        [Display(Order = 5)] Cta = 7,
        [Display(Order = 7)] Html = 9,
        [Display(Order = 4)] Content = 10,
        [Obsolete("finalement non utilisé. On ne type pas différemment un post avec video, ils auront une vidéo mais gardent leur type")]
        Video = 11,
        [Display(Order = 6)] Live = 12,
        [Display(Order = 10)] UgcLink = 102,
        [Display(Order = 11)] UgcWrite = 103,
        /// <summary>
        /// UgcIdea has value 8 although it is declared among the 100-range UGC members; values, not
        /// positions, identify each type.
        /// </summary>
        [Display(Order = 12)] UgcIdea = 8,
        [Display(Order = 13)] UgcPoll = 105,
        UgcFacebook = 106,
        UgcTwitter = 107,
        UgcLinkedin = 108,
        [Display(Order = 3)] AdminPoll = 109,
        SupportMyCause = 110,
        [Display(Order = 14)] UgcLinkedinImported = 111,
        UGC = 112
    }
}
