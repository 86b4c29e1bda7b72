/*
 * Scheduling data for one share. It holds whether and when the share is scheduled, its state,
 * comment and result messages, the targeted account, Yammer group and schedule ids, posting and
 * endorsement options, the version, native media and Teams targets, mentions, custom title,
 * description and image, and a native video media id. It has no logic of its own; ShareDetailSdo
 * keeps one as SchedulingInfos and a list as Schedules.
 */
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.Post.Schedule;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialNetwork.User;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Share
{
    public class ShareDetailSchedulingInfosSdo
    {
        public ShareDetailSchedulingInfosSdo()
        {
        }

        public bool IsScheduled { get; set; }
        public PostScheduledStateSdo State { get; set; }
        public string SchedulingComment { get; set; }
        public DateTime SchedulingDate { get; set; }
        public Guid ScheduledId { get; set; }
        public string ScheduleErrorTxt { get; set; }
        public string ScheduleSuccessTxt { get; set; }
        public string TargettedAccount { get; set; }
        public long? YammerGroupId { get; set; }
        public Guid? SchedulePscId { get; set; }
        public string ScheduleShareItEditedLink { get; set; }
        public bool IsPostAsYourOwn { get; set; }
        public bool IsEndorsementEnable { get; set; }
        public Guid UserId { get; set; }
        public int? ShareVersion { get; set; }
        public NativeMediasShareInfosSdo NativeSharingInfos { get; set; }
        public TeamsShareTargetSdo TeamsShareInfos { get; set; }
        public List<SocialNetworkUserSdo> Mentions { get; set; }

        public string CustomTitle { get; set; }

        public string CustomDescription { get; set; }

        public string CustomImage { get; set; }

        public Guid? NativeVideoMedId { get; set; }
    }
}
