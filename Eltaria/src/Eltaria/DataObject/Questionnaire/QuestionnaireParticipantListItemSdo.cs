/*
 * One row of a questionnaire participant list. It holds the response id and its create and edit
 * dates, finished and success flags, a finish time, good-answer and total-answer counts, the
 * responding user and the responder id, an optional reward id and an optional post network type.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public class QuestionnaireParticipantListItemSdo
    {
        public QuestionnaireParticipantListItemSdo()
        {

        }

        public Guid Id { get; set; }
        public bool IsFinished { get; set; }
        public bool IsSuccess { get; set; }
        public int FinishTime { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastEditDate { get; set; }
        public UserListItemSdo User { get; set; }
        public Guid ResponderId { get; set; }
        public Guid? RewardId { get; set; }
        public int NbGoodAnswers { get; set; }
        public int NbAnswers { get; set; }
        public PostSocTypeSdo? PostSocType { get; set; }

    }
}
