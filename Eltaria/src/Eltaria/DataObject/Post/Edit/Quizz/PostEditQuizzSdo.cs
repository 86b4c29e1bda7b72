/*
 * Edit model of a quiz post, extending PostEditSdo with questions, user statistics, quiz type,
 * rewards, content per key, result dates and state.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Edit.Questionary;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.DataObject.Post.Questionnaire;

namespace Eltaria.DataObject.Post.Edit.Quizz
{
	public class PostEditQuizzSdo : PostEditSdo
	{
		/// <summary>
		/// Starts empty, unlike the stat and reward lists and the content dictionary, which stay
		/// null until set.
		/// </summary>
		public List<PostQuestionEditSdo> QuestionList { get; set; } = new List<PostQuestionEditSdo>();
		public List<PostQuizzUserStatSdo> QuizzMostReactiveUsers { get; set; }
		public List<PostQuizzUserStatSdo> QuizzFastestUsers { get; set; }
		public PostQuizzTypeSdo? QuizzType { get; set; }
		public List<PostRewardEditSdo> RewardList { get; set; }
		public Dictionary<string, PostEditQuizzContentSdo> PostEditContentList { get; set; }
		public bool IsCreation { get; set; }
		public int NbUsersQuizz { get; set; }
		public bool IsQuizzNoResult { get; set; }
		public Guid? ThemeId { get; set; }
		public bool SomeUserRespond { get; set; }
		public DateTime? BeginResultDate { get; set; }
		public DateTime? EndResultDate { get; set; }
		public PostQuestionnaireStateSdo QuestionnaireState { get; set; }
	}
}
