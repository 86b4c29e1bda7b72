/*
 * A questionnaire summary for display: its texts, optional start and end dates, the creator, the
 * audience, participation and question counts, and state flags.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireInfoSdo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both dates are nullable, so a questionnaire without a date carries null.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime? EndDate { get; set; }
        public Guid CreatorId { get; set; }
        /// <summary>
        /// The creator's name is kept as two fields, with no combined form in this type.
        /// </summary>
        public string CreatorFirstname { get; set; }
        public string CreatorLastname { get; set; }
        public DateTime CreationDate { get; set; }
        public int AudienceCount { get; set; }
        public int ParticipationCount { get; set; }
        public int QuestionCount { get; set; }
        public bool IsAnonymousStats { get; set; }
        public PostQuestionnaireStateInfoSdo QuestionnaireStateInfos { get; set; }
        public bool IsPollNoResult { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }
    }
}
