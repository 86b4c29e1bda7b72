/*
 * Free-answer list columns; Name, the only member, is set explicitly to 0.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Questionnaire.Poll
{
    public enum FreeAnswersListFieldSdo
    {
        [Display(Name = "FreeAnswersListFieldSdo_Name")]
        Name = 0,
    }
}
