/*
 * Request body whose single field is a default culture string.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Badge
{
    public class EnableAllBadgesRequestPcl
    {
        public string DefaultCulture { get; set; }
    }
}
