/*
 * Holds a questionnaire's answer period and result period as four nullable start and end dates,
 * plus a state value. Clone builds a new instance holding the same five values.
 */
using Eltaria.DataObject.Post.Questionnaire;
using System;

namespace Eltaria.DataObject.Questionnaire
{
    public class PostQuestionnaireStateInfoSdo
    {
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? BeginResultDate { get; set; }
        public DateTime? EndResultDate { get; set; }
        public PostQuestionnaireStateSdo State { get; set; }

        /// <summary>
        /// The copy is returned as object, not as PostQuestionnaireStateInfoSdo, so callers must
        /// cast it back before use.
        /// </summary>
        public object Clone()
        {
            return new PostQuestionnaireStateInfoSdo()
            {
                BeginResultDate = BeginResultDate,
                EndResultDate = EndResultDate,
                BeginDate = BeginDate,
                EndDate = EndDate,
                State = State
            };

        }
    }

    
}
