/*
 * Carries one user's state on a quiz, including whether it is finished or succeeded, the question
 * counter, points and good answers, together with display colors, reward data and post flags.
 * Clone produces a separate copy of it. Only Badge is cloned as an object; every other member is a
 * value type, an enum or an immutable string and is copied directly.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Competition;

namespace Eltaria.DataObject.Post.Quizz
{
    public class PostQuizzUserInfosSdo
    {
        /// <summary>
        /// True si c'est la dernière fois que le user voit le quizz
        /// </summary>
        public bool IsFinished { get; set; }
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 1 première fois, puis 2, etc.
        /// </summary>
        public int QuestionNb { get; set; }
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

        public string Title { get; set; }
        public string RewardText { get; set; }
        public PostQuizzRewardTypeSdo RewardType { get; set; }
        public BadgeLightSdo Badge { get; set; }
        public bool IsPollNoResult { get; set; }
        public bool IsAnonymousStats { get; set; }
        /// <summary>
        /// This is nullable, so when no competition type is set the value stays null, and Clone
        /// carries that null over unchanged.
        /// </summary>
        public CompetitionTypeSdo? CompetitionType { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }

        /// <summary>
        /// Builds a new info object. Badge is cloned when present and stays null otherwise.
        /// </summary>
        public object Clone()
        {
            // The copy is returned as object, so callers cast it back to PostQuizzUserInfosSdo.
            // Each property is listed by hand, so a property added to the class must also be added
            // here, or copies will come back with its default value.
            return new PostQuizzUserInfosSdo
            {
                IsFinished = IsFinished,
                IsSuccess = IsSuccess,
                QuestionNb = QuestionNb,
                NbQuestions = NbQuestions,
                NbPoints = NbPoints,
                NbGoodAnswers = NbGoodAnswers,
                BackgroundImage = BackgroundImage,
                BackgroundColor = BackgroundColor,
                HeaderColor = HeaderColor,
                TextColor = TextColor,
                DescriptionColor = DescriptionColor,
                ButtonColor = ButtonColor,
                ButtonTextColor = ButtonTextColor,
                Title = Title,
                RewardText = RewardText,
                RewardType = RewardType,
                Badge = (BadgeLightSdo)Badge?.Clone(),
                IsPollNoResult = IsPollNoResult,
                IsAnonymousStats = IsAnonymousStats,
                CompetitionType = CompetitionType,
                PostSocType = PostSocType
            };
        }
    }
}
