/*
 * Request model that pairs a push group key with a group identifier, both marked with
 * data-annotation Required attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Eltaria.Common.Public.Enumerations;
using Eltaria.DataObject.Push;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ChatRoom
{
    public class ChatRoomLatestsRequestPcl
    {
        [Required]
        public PushGroupKeySdo Group { get; set; }
        [Required]
        public Guid GroupId { get; set; }
    }
}
