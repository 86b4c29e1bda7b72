/*
 * Carries one tone's new data plus an optional group scope for it.
 */
using Eltaria.DataObject.Cognitive;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class UpdateToneRequest
    {
        public EltariaAIToneChoicesSdo Tone { get; set; }
        public Guid? GroupId { get; set; }
    }
}
