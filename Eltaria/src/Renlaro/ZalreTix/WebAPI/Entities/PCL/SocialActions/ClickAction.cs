/*
 * Records a click on a post, with an optional channel and the context the action came from.
 */
using Eltaria.DataObject.Enums;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    public class ClickAction
    {
        public Guid PostId { get; set; }

        public Guid? ChannelId { get; set; }

        public Eltaria.DataObject.ApiClients.ActionContextSdo Context { get; set; }
    }
}
