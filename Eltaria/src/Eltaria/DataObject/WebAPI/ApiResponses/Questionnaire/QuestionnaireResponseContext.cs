/*
 * Groups the controller responses used when answering and viewing polls, quizzes and surveys.
 * Context responses carry a version flag and a result-view flag. Infos responses pair a
 * questionnaire's description with the user's responses, and result responses add statistics.
 * Other responses list question results and user results. Every class adds only auto-properties,
 * so reference members stay null until set.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire
{
    public class RespondPollContextResponse : ControllerResponsePcl
    {
        public bool IsPollV2Enabled { get; set; }
        public bool IsResultView { get; set; }
    }

    public class RespondPollInfosResponse : ControllerResponsePcl
    {
        public Eltaria.DataObject.Questionnaire.Poll.PollInfoSdo PostInfos {get; set;}
        public Eltaria.DataObject.Questionnaire.Poll.PollResponseInfoSdo UserResponses {get; set;}
    }
    

    public class RespondPollResultResponse : ControllerResponsePcl
    {
        public Eltaria.DataObject.Questionnaire.Poll.PollInfoSdo PostInfos {get; set;}
        /// <summary>
        /// Result responses name the user's answers CurrentUserResponses, while the infos responses
        /// use UserResponses for the same type.
        /// </summary>
        public Eltaria.DataObject.Questionnaire.Poll.PollResponseInfoSdo CurrentUserResponses {get; set;}
        public Eltaria.DataObject.Questionnaire.Common.QuestionnaryStatsSdo Stats {get; set;}
    }

    public class QuestionnaireInfoResponse : ControllerResponsePcl
    {
        public Eltaria.DataObject.Questionnaire.QuestionnaireInfoSdo Info {get; set;}
        /// <summary>
        /// The theme palette travels with the questionnaire info, so a single response returns
        /// both.
        /// </summary>
        public Eltaria.DataObject.Theme.ThemePaletteSdo ThemePalette {get; set;}
    }

    public class QuestionnaireQuestionResultsResponse : ControllerResponsePcl
    {
        public System.Collections.Generic.List<Eltaria.DataObject.Questionnaire.QuestionnaireResultLightQuestionSdo> Questions {get; set;}
    }

    public class QuestionnaireUserResultsResponse : ControllerResponsePcl
    {
        public System.Collections.Generic.List<Eltaria.DataObject.Questionnaire.QuestionnaireResultUserSdo> Users {get; set;}
    }

    public class RespondQuizzContextResponse : ControllerResponsePcl
    {
        public bool IsQuizzV2Enabled {get; set;}
        public bool IsResultView {get; set;}
    }
    public class RespondQuizzInfosResponse : ControllerResponsePcl
    {
        public Eltaria.DataObject.Questionnaire.Quizz.QuizzInfoSdo PostInfos {get; set;}
        public Eltaria.DataObject.Questionnaire.Quizz.QuizzResponseInfoSdo UserResponses {get; set;}
    }

    public class RespondQuizzResultResponse : ControllerResponsePcl
    {
        /// <summary>
        /// Named QuizzInfos here, while the quiz infos response exposes the same type as PostInfos.
        /// </summary>
        public Eltaria.DataObject.Questionnaire.Quizz.QuizzInfoSdo QuizzInfos {get; set;}
        public Eltaria.DataObject.Questionnaire.Quizz.QuizzResponseInfoSdo CurrentUserResponses {get; set;}
        public Eltaria.DataObject.Questionnaire.Common.QuestionnaryStatsSdo Stats {get; set;}
    }

    public class RespondSurveyInfosResponse : ControllerResponsePcl
    {
        public Eltaria.DataObject.Questionnaire.Survey.SurveyInfoSdo PostInfos {get; set;}
        public Eltaria.DataObject.Questionnaire.Survey.SurveyResponseInfoSdo UserResponses {get; set;}
        /// <summary>
        /// Only the survey infos response adds a list of proposition items beside the user
        /// responses.
        /// </summary>
        public System.Collections.Generic.List<DataObject.Questionnaire.Survey.PropositionItemSdo> UserPropositions { get; set; }
    }
}
