/*
 * Carries only an optional group id for deleting a tone.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class DeleteToneRequest
    {
        public Guid? GroupId { get; set; }
    }
}
