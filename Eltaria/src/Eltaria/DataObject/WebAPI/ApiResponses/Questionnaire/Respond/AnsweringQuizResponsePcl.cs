using System;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Questionnaire.Respond
{
    public class AnsweringQuizResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// If the given response is a good answer.
        /// </summary>       
        public bool IsGoodAnswer { get; set; }
        /// <summary>
        /// The Id of the right answer.
        /// </summary>      
        public Guid RightAnswerId { get; set; }
    }
}
