/*
 * Source language, source text and target language for a translation request.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Media
{
    public class TranslateMediaResumeRequest
    {
        public string SrcLang { get; set; }
        public string SrcContent { get; set; }
        public string TargetLang { get; set; }
    }
}
