/*
 * A social action done message for a share. It adds the share mode and schedule info, both set
 * after construction.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.SocialActions;

namespace Eltaria.Mobile.Core.Messenging.SocialActions
{
    public class ShareDoneMessage : SocialActionDoneMessage
    {
        public ShareDoneMessage(object sender) : base(sender)
        {
        }

        public PostShareModePCL ShareMode { get; set; }
        public ScheduleInfoSdo ScheduleInfos { get; set; }
    }
}
