/*
 * Per-item questionnaire statistics: an item's correctness flag, its user count and a paged list
 * of users. The helpers classify question types, where a choice type is SingleChoice or
 * MultipleChoice and Media is checked on its own.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Post.Questionnaire
{
    public class PostQuestionnaireStatsSdo
    {
        public Guid PotId { get; set; }
        public Guid ItemId { get; set; }
        public bool IsGood { get; set; }
        public int UserCount { get; set; }
        public List<UserLightSdo> UsersList { get; set; }
        public bool IsQuestion { get; set; }
        public bool IsQuizz { get; set; }
        public PagingItemSdo Paging { get; set; }
    }

    public static class QuestionTypeSdoExtensions
    {
        public static bool IsChoice(this QuestionTypeSdo type)
        {
            return type == QuestionTypeSdo.SingleChoice || type == QuestionTypeSdo.MultipleChoice;
        }

        public static bool IsMedia(this QuestionTypeSdo type)
        {
            return type == QuestionTypeSdo.Media;
        }

        public static bool HasFacticeAnswer(this QuestionTypeSdo type)
        {
            // Every non-choice type has a factice answer, so Media and any other type outside the
            // two choice kinds return true.
            return !type.IsChoice();
        }
    }
}
