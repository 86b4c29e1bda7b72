/*
 * Lists the question kinds a questionnaire can hold, each with a human-readable Description label;
 * values follow position, from SingleChoice 0 to Date 4.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.Post.Questionnaire
{
    public enum QuestionTypeSdo
    {
        [Description("Single Choice")]
        SingleChoice,

        [Description("Multiple Choice")]
        MultipleChoice,

        [Description("Text")]
        Text,

        [Description("Media")]
        Media,

        [Description("Date")]
        Date
    }
}
