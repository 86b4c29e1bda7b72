/*
 * Participant list columns numbered explicitly from 1, so no member equals 0, the value an unset
 * field holds; every Display name uses a QuizzParticipantListFieldSdo prefix.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Questionnaire
{
    public enum QuestionnaireParticipantListFieldSdo
    {
        [Display(Name = "QuizzParticipantListFieldSdo_State")]
        State = 1,
        
        [Display(Name = "QuizzParticipantListFieldSdo_Name")]
        Name = 2,

        [Display(Name = "QuizzParticipantListFieldSdo_Date")]
        Date = 3,

        [Display(Name = "QuizzParticipantListFieldSdo_TimeCount")]
        TimeCount = 4,

        [Display(Name = "QuizzParticipantListFieldSdo_Success")]
        Success = 5,
    }
}
