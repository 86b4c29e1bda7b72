/*
 * Front view of one project: ids, state, lifecycle dates, texts, display colours, timer text,
 * proposition count and hiding flags. It holds plain properties only, with no logic; the vote-page
 * colour names mirror SmcProjectContentInfosContentSdo, and NbPropositions and the three Hide
 * flags match SupportMyCauseProjectInfoSdo.
 */
using System;
using Eltaria.DataObject.SupportMyCause.Admin;

namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcProjectSdo
    {
        public Guid SmcId { get;  set; }
        public Guid PotId { get; set; }
        public SmcProjectStateSdo SmcProjectState { get; set; }
        public DateTime CreatedAt { get;  set; }
        public DateTime LastEditedAt { get;  set; }
        /// <summary>
        /// CreatedAt and LastEditedAt are non-nullable, while the submit, select, vote, deliberate
        /// and end dates are nullable and may be absent.
        /// </summary>
        public DateTime? SubmitDate { get;  set; }
        public DateTime? SelectDate { get;  set; }
        public DateTime? VoteDate { get;  set; }
        public DateTime? DeliberateDate { get;  set; }
        public DateTime? EndDate { get;  set; }
        public string Title { get;  set; }
        public string Description { get;  set; }
        public string ImageShortCode { get;  set; }
        public string Cgu { get;  set; }

        public string CguTitle { get; set; }
        public string HeadBarTitle { get;  set; }
        /// <summary>
        /// HasTimer and TimerFullText share their names and types with the SmcTimerInfosSdo
        /// properties.
        /// </summary>
        public bool HasTimer { get; set; }
        public string TimerFullText { get; set; }
        public string TitleColor { get; set; }
        public string TitleBgColor { get; set; }
        public string DescColor { get; set; }
        public string DescBgColor { get; set; }
        public string BgColorTileHeader { get; set; }
        public string ColorTitleLeftBarVotePage { get;  set; }
        public string BgColorTitleLeftBarVotePage { get;  set; }
        public string ColorDescLeftBarVotePage { get;  set; }
        public string BgColorDescLeftBarVotePage { get;  set; }
        public string ColorTimerHeaderVotePage { get;  set; }


        public int NbPropositions { get; set; }
        public bool HideVotes { get; set; }
        public bool HideSubmitter { get; set; }
        public bool HideVotesFromExport { get; set; }
    }
}
