/*
 * Holds the data for one questionnaire view and maps questionnaire states to notifications, tiles
 * and delayed message types. The extension class keeps static lookup tables keyed by
 * PostQuestionnaireStateSdo. Its methods answer either by membership in those tables or by
 * comparing the state directly, and a lookup returns null or an empty string for any state without
 * an entry.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.Post.Quizz;
using Eltaria.DataObject.User;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Post.Questionnaire
{
    /// <summary>
    /// Holds one view of a questionnaire: the current question, start, finish and success flags,
    /// progress counters, styling, the reward and badge, and per-answer poll stats.
    /// </summary>
    public class PostQuestionnaireInfosSdo
    {
        public PostQuizzQuestionSdo CurrentQuestion { get; set; }
        public bool AlreadyStarted { get; set; }
        public bool IsFinished { get; set; }
        public bool IsSuccess { get; set; }
        public int QuestionNumber { get; set; }
        public int NbQuestions { get; set; }
        public int NbPoints { get; set; }
        public int NbGoodAnswers { get; set; }
        public string BackgroundImage { get; set; }
        public string BackgroundColor { get; set; }
        public string HeaderColor { get; set; }
        public string TextColor { get; set; }
        public string DescriptionColor { get; set; }
        public string ButtonColor { get; set; }
        public string ButtonTextColor { get; set; }
        public Guid PotId { get; set; }
        public Guid GoodAnswer { get; set; }
        public string Title { get; set; }
        public string RewardText { get; set; }
        public PostQuizzRewardTypeSdo RewardType { get; set; }
        public BadgeLightSdo Badge { get; set; }
        public List<PollAnswerStatsSdo> PollAnswerStats { get; set; }
        public bool ShowFinished { get; set; }
        public bool IsPollNoResult { get; set; }
    }

    public static class PostQuestionnaireStateSdoExtensions
    {
        /// <summary>
        /// Only Submission and Result raise notifications; HasNotif and GetAssociatedMessageType
        /// both read this list.
        /// </summary>
        public static readonly List<PostQuestionnaireStateSdo> _notifState = new List<PostQuestionnaireStateSdo>() { PostQuestionnaireStateSdo.Submission, PostQuestionnaireStateSdo.Result };
        /// <summary>
        /// CleanupNotif returns true only for these states, SubmitClosed and Finished.
        /// </summary>
        public static readonly List<PostQuestionnaireStateSdo> _cleanupNotifState = new List<PostQuestionnaireStateSdo>() { PostQuestionnaireStateSdo.SubmitClosed, PostQuestionnaireStateSdo.Finished };
        /// <summary>
        /// Both tile maps cover only Submission and Result, so GetTileType yields no tile for any
        /// other state.
        /// </summary>
        public static readonly Dictionary<PostQuestionnaireStateSdo, PscTileTypeSdo> _pollTileMapping = new Dictionary<PostQuestionnaireStateSdo, PscTileTypeSdo>() { { PostQuestionnaireStateSdo.Submission, PscTileTypeSdo.PollTile }, { PostQuestionnaireStateSdo.Result, PscTileTypeSdo.PollResult } };
        public static readonly Dictionary<PostQuestionnaireStateSdo, PscTileTypeSdo> _quizTileMapping = new Dictionary<PostQuestionnaireStateSdo, PscTileTypeSdo>() { { PostQuestionnaireStateSdo.Submission, PscTileTypeSdo.QuizzTile }, { PostQuestionnaireStateSdo.Result, PscTileTypeSdo.QuizzResult } };
        /// <summary>
        /// GetAssociatedMessageType returns these message type names only when the state is also in
        /// _notifState.
        /// </summary>
        public static readonly Dictionary<PostQuestionnaireStateSdo, string> _delayedMessageTypeMap = new Dictionary<PostQuestionnaireStateSdo, string>() { { PostQuestionnaireStateSdo.Submission, "QuestionnaireSubmitDateReached" }, { PostQuestionnaireStateSdo.Result, "QuestionnaireResultDateReached" } };

        public static bool HasNotif(this PostQuestionnaireStateSdo state)
        {
            return _notifState.Contains(state);
        }

        public static bool CleanupNotif(this PostQuestionnaireStateSdo state)
        {
            return _cleanupNotifState.Contains(state);
        }

        /// <summary>
        /// Uses the quiz map when psc.IsQuiz() is true and the poll map otherwise, returning null
        /// when the state has no entry; for example, Result on a quiz type gives QuizzResult, and
        /// SubmitClosed gives null.
        /// </summary>
        public static PscTileTypeSdo? GetTileType(this PostQuestionnaireStateSdo state, PostSocTypeSdo psc)
        {
            if (psc.IsQuiz())
            {
                return _quizTileMapping.ContainsKey(state) ? _quizTileMapping[state] : (PscTileTypeSdo?)null;
            }
            else
            {
                return _pollTileMapping.ContainsKey(state) ? _pollTileMapping[state] : (PscTileTypeSdo?)null;
            }
        }

        /// <summary>
        /// Submitted quizzes never get a CTA, while polls and unsubmitted quizzes get one only in
        /// Result or Submission. For example, isQuiz true with isSubmited true and state Submission
        /// gives false, and isQuiz false with state Result gives true.
        /// </summary>
        public static bool MobileTileHasCta(this PostQuestionnaireStateSdo state, bool isQuiz, bool isSubmited, bool isNoResult)
        {
            return !isQuiz || !isSubmited ?
                new List<PostQuestionnaireStateSdo>() { PostQuestionnaireStateSdo.Result, PostQuestionnaireStateSdo.Submission }.Contains(state) :
                false;
        }

        // 'readable' est une notion closely related à psc state
        public static bool IsEnded(this PostQuestionnaireStateSdo pqs)
        {
            return pqs == PostQuestionnaireStateSdo.Finished;
        }

        public static bool IsResult(this PostQuestionnaireStateSdo pqs)
        {
            return pqs == PostQuestionnaireStateSdo.Result;
        }

        public static bool IsResponsesClosed(this PostQuestionnaireStateSdo pqs)
        {
            // Every state except Submission counts as closed, including states that IsReadable
            // rejects.
            return pqs != PostQuestionnaireStateSdo.Submission;
        }

        public static bool IsReadable(this PostQuestionnaireStateSdo pqs)
        {
            return pqs == PostQuestionnaireStateSdo.Submission ||
                pqs == PostQuestionnaireStateSdo.SubmitClosed ||
                pqs == PostQuestionnaireStateSdo.Result ||
                pqs == PostQuestionnaireStateSdo.Finished;
        }

        public static string GetAssociatedMessageType(this PostQuestionnaireStateSdo pqs)
        {
            // Both checks pass only for Submission and Result, which return their message name,
            // while every other state returns string.Empty. Removing a state from _notifState
            // alone is enough to silence its message.
            return _delayedMessageTypeMap.ContainsKey(pqs) && pqs.HasNotif() ? _delayedMessageTypeMap[pqs] : string.Empty;
        }
    }
}
