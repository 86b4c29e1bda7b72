/*
 * Returns questionnaire details inside the shared controller response, while the stats type
 * carries its statistics without that base class.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class QuestionaryPCL : ControllerResponsePcl
    {
        public PostQuestionnaireInfosSdo QuestionaryInfos { get; set; }
    }

    public class QuestionaryStatsPCL
    {
        public PostQuestionnaireStatsSdo Stats { get; set; }
    }
}
