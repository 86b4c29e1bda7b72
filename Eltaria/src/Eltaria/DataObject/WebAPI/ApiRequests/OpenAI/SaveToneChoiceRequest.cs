/*
 * Sends the full set of tone choices to save in one list.
 */
using Eltaria.DataObject.Cognitive;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class SaveToneChoiceRequest
    {
        public List<EltariaAIToneChoicesSdo> AllTone { get; set; } 
    }
}
