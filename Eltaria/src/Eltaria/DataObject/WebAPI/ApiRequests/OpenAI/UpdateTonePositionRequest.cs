/*
 * Lists the tones that moved position, optionally scoped to a group by GroupId.
 */
using Eltaria.DataObject.Cognitive;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class UpdateTonePositionRequest
    {
        public List<MovedToneSdo> MovedTones { get; set; }
        public Guid? GroupId { get; set; }
    }
}
