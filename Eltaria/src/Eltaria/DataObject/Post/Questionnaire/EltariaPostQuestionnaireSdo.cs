/*
 * Display and progress data that poll and quiz posts both inherit. It holds the colors for the
 * title, description, button, background and top header; the header, timer and button texts; the
 * badge and the question count; and the current user's question position, finished and success
 * flags and points.
 */
using System;

namespace Eltaria.DataObject.Post.Questionnaire
{
    public class EltariaPostQuestionnaireSdo
    {
        public string ButtonText { get; set; }
        public string TitleColor { get; set; }
        public string TitleBackColor { get; set; }
        public string DescColor { get; set; }
        public string ButtonColor { get; set; }
        public string ButtonTextColor { get; set; }
        public string BackgroundColor { get; set; }
        public int NbQuestions { get; set; }
        public bool IsUserFinished { get; set; }
        public bool IsUserSuccess { get; set; }
        public int CurrentUserQuestion { get; set; }
        public int NbPoints { get; set; }
        public string BadgeImage { get; set; }
        public string BadgeText { get; set; }
        public PostPresentationTypeSdo PostPresentation { get; set; }
        public string TopHeaderColor { get; set; }
        public string TopHeaderTextColor { get; set; }
        public string HeaderText { get; set; }
        public string TimerText { get; set; }
        public DateTime? TimerDate { get; set; }
    }
}
