/*
 * Fields for creating a tone: its name and prompt text, default and activation flags, an item
 * count and an optional group id.
 */
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.Permissions;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class AddNewToneRequest
    {
        public string Name { get; set; }
        public string Prompt { get; set; }
        public bool IsDefault { get; set; }
        public bool IsActivated { get; set; }
        public int ItemsCount { get; set; }
        public Guid? GroupId { get; set; }
    }
}
