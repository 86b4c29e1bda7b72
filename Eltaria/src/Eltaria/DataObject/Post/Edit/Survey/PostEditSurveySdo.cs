/*
 * Edit model for a survey or quiz post, adding to the common post fields the questions, rewards,
 * quiz statistics, quiz type, proposition, linked project and display flags. PostEditContentList
 * holds one PostEditSurveyContentSdo per string key. QuestionList starts as an empty list.
 * RewardList, the two user-stat lists and PostEditContentList stay null until assigned, so readers
 * must check them. IsCreation separates a new post from an edit.
 */
using Eltaria.DataObject.Post.Edit.Questionary;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.DataObject.SupportMyCause.Admin;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Edit.Survey
{
    /// <summary>
    /// Edition d'un survey | questionnaire.
    /// </summary>
    public class PostEditSurveySdo : PostEditSdo
    {
        #region Properties
        public List<PostQuizzUserStatSdo> QuizzMostReactiveUsers { get; set; }
        public List<PostQuizzUserStatSdo> QuizzFastestUsers { get; set; }
        public PostQuizzTypeSdo? QuizzType { get; set; }
        public List<PostQuestionEditSdo> QuestionList { get; set; } = new List<PostQuestionEditSdo>();
        public List<PostRewardEditSdo> RewardList { get; set; }
        public PostQuizzPropositionSdo Proposition { get; set; }
        public SupportMyCauseProjectInfoSdo SMCProject { get; set; }
        public Dictionary<string, PostEditSurveyContentSdo> PostEditContentList { get; set; }
        /// <summary>
        /// Indique s'il s'agit d'une création de post ou d'une édition.
        /// </summary>
        public bool IsCreation { get; set; }
        public int NbUsersQuizz { get; set; }
        public bool IsRespondentsDisplayOnTile { get;set; }
        public bool IsRespondentsDisplayOnResult { get; set; }
        public bool IsPollNoResult { get; set; }
        #endregion
    }
}
