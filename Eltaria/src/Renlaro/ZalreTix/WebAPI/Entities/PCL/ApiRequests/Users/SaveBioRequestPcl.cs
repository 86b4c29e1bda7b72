/*
 * Carries the bio text the user wants saved.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class SaveBioRequestPcl
    {
        public string Bio { get; set; }
    }
}
