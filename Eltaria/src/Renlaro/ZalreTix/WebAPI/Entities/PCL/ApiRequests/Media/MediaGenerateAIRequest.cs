/*
 * Request body carrying only the language for the audio analyzer.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class MediaGenerateAIRequest
    {
        public string AudioAnalyzerLang { get; set; }
    }
}
