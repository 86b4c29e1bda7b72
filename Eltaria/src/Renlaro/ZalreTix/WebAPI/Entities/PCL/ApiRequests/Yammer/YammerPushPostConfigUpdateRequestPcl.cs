/*
 * Carries a new list of bot settings for the push-post configuration update.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Company.Yammer;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Yammer
{
    public class YammerPushPostConfigUpdateRequestPcl
    {
        public List<YammerBotSettingLight> NewList { get; set; }
    }
}
