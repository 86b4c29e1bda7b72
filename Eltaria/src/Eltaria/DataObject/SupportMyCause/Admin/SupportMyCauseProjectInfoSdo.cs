/*
 * Settings for one project: state, the submit, vote and winner date windows, notification and
 * hiding flags, and per-culture content blocks. GetContent picks a single content block for
 * display, preferring the user's culture, then the project's default culture, then list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.SupportMyCause.Admin
{
    public class SupportMyCauseProjectInfoSdo
    {
        public SupportMyCauseProjectInfoSdo() {}

        public Guid ProjectId { get; set; }
        public SmcProjectStateSdo State { get; set; }
        public DateTime? SubmitStartDate { get; set; }
        public DateTime? SubmitEndDate { get; set; }
        public DateTime? StartVoteDate { get; set; }
        public DateTime? EndVoteDate { get; set; }
        public DateTime? StartWinnerDate { get; set; }
        public DateTime? EndWinnerDate { get; set; }
        public int NbPropositions { get; set; }
        public bool ShallNotifyAcceptedProject { get; set; }
        public bool ShallNotifyRefusedProject { get; set; }
        public List<SmcProjectContentInfosContentSdo> Contents { get; set; } = new List<SmcProjectContentInfosContentSdo>();

        public bool HideVotes { get; set; }
        public bool HideSubmitter { get; set; }

        public bool HideVotesFromExport { get; set; }

        /// <summary>
        /// Entries whose CultureName equals userCulture rank first and, among ties, those matching
        /// projectDefaultCulture; both tests ignore case under the invariant culture, and a null or
        /// empty culture argument matches nothing. LINQ ordering is stable, so remaining ties keep
        /// list order. Example: Contents en-US, fr-FR, de-DE with userCulture FR-fr gives fr-FR;
        /// userCulture es with default de-DE gives de-DE; with neither matching it gives en-US.
        /// Null or empty Contents returns null.
        /// </summary>
        public SmcProjectContentInfosContentSdo GetContent(string userCulture, string projectDefaultCulture)
        {
            return (Contents ?? new List<SmcProjectContentInfosContentSdo>())
                .OrderByDescending(c => (!string.IsNullOrEmpty(userCulture)) && userCulture.Equals(c.CultureName, StringComparison.InvariantCultureIgnoreCase))
                .ThenByDescending(c => (!string.IsNullOrEmpty(projectDefaultCulture)) && projectDefaultCulture.Equals(c.CultureName, StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();
        }

    }

    public class SmcProjectContentInfosContentSdo
    {
        public SmcProjectContentInfosContentSdo() { }

        public string CultureName { get; set; }

        public string TextDeliberationPage { get; set; }

        public string TextWinnersPage { get; set; }

        public string BgColorTileHeaderVotePage { get; set; }

        public string ColorTitleLeftBarVotePage { get; set; }

        public string BgColorTitleLeftBarVotePage { get; set; }

        public string ColorDescLeftBarVotePage { get; set; }

        public string BgColorDescLeftBarVotePage { get; set; }

        public string ColorTimerHeaderVotePage { get; set; }
    }
}
