/*
 * Identifies a message and the group it belongs to, by group key and group id.
 */
using System;
using Eltaria.DataObject.Push;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Chat
{
    public class GetReactionsRequest
    {
        public Guid MessageId { get; set; }
        public PushGroupKeySdo Group { get; set; }
        public Guid GroupId { get; set; }
    }
}
