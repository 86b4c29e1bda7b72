/*
 * Sets a video's language and whether a transcript should be generated.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class UpdateMediaVideoLangRequest
    {
        public string Lang { get; set; }
        public bool GenerateTranscript { get; set; }
    }
}
