using System.Linq;
using Eltaria.DataObject.Post;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A user content as the web API returns it, with its latest refusal at hand.
    /// </summary>
    public class UgcContentExtended : UgcContent
    {
        /// <summary>
        /// The most recent status that refused the content, by date; null when it was never
        /// refused.
        /// </summary>
        public UgcContentStatus LastRefusedStatus => Statuses?
            .Where(s => s != null && s.Status == PostSocStateSdo.refused)
            .OrderBy(s => s.Date)
            .LastOrDefault();
    }
}
