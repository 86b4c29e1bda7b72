/*
 * Controller response returning an optional anonymous identifier, which stays null when none is
 * set.
 */
using System;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire.Respond
{
    public class SubmitQuestionnaireResponsePcl : ControllerResponsePcl
    {
        public Guid? AnonymousId { get; set; }
    }
}
