/*
 * Front response for a text page about one project; success is always true, and the response type
 * is whatever the constructor receives, held in a readonly field so it cannot change afterwards.
 */
namespace Eltaria.DataObject.SupportMyCause.Front.Responses
{
    public class SmcTextPageSdo : SmcFrontResponseSdo
    {
        private readonly SmcFrontResponseTypeSdo _responseType;

        public SmcTextPageSdo(SmcFrontResponseTypeSdo respType, SmcProjectSdo smcProject, string pageText) : base(true)
        {
            _responseType = respType;
            SmcProject = smcProject;
            PageText = pageText;
        }

        public SmcProjectSdo SmcProject { get; set; }
        public string PageText { get; set; }

        public override SmcFrontResponseTypeSdo SmcFrontResponseType => _responseType;
    }
}
