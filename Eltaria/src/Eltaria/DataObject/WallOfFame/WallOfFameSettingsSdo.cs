/*
 * Holds wall-of-fame settings: audience, group filter mode, pivot group and level, default period,
 * and ranking display limits. Each Is check reads GroupIdFilter, and every mode except "ALL" also
 * needs a non-empty PivotGroupId, so a mode whose group is missing reports false. DoValid reports
 * a missing group through the caller's error callback.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameSettingsSdo
    { 
        public int Version { get; set; } = 1;
        /// <summary>
        /// Default empty constructor for Json
        /// </summary>
        public WallOfFameSettingsSdo()
        {
            
        }
        public Guid? AccessAudienceId { get; set; }
        public string GroupIdFilter { get; set; } //"ALL" | "MY_GROUP" | "MY_GROUP_WITH_LEVEL" | "GROUP"

        public bool IsAllGroup()
        {
            return GroupIdFilter == "ALL";
        }
        public bool IsOnlyMyGroup()
        {
            return GroupIdFilter == "MY_GROUP" && IsPivotGroupIdSetAndValid();
        }
        public bool IsOnlyMyGroupWithLevel()
        {
            // This also needs a level, so a null PivotGroupIdLevel gives false even when the group
            // is set.
            return GroupIdFilter == "MY_GROUP_WITH_LEVEL" && IsPivotGroupIdSetAndValid() && PivotGroupIdLevel.HasValue;
        }
        public bool IsFixedGroup()
        {
            return GroupIdFilter == "GROUP" && IsPivotGroupIdSetAndValid();
        }
        public Guid? PivotGroupId { get; set; }

        /// <summary>
        /// This returns false whenever GroupIdFilter is "ALL", even if a group is set, so the pivot
        /// group only counts in the other modes.
        /// </summary>
        public bool IsPivotGroupIdSetAndValid()
        {
            return PivotGroupId != null && PivotGroupId != Guid.Empty && !IsAllGroup();
        }

        public int? PivotGroupIdLevel { get; set; }

        public bool FilterBadgesAudienceImIn {get;set;} 
        public WallOfFameTimingPeriodSdo WallOfFameDefaultPeriod { get; set; }
        [Range(3, 3)]
        public int TopPodium { get; set; }
        [Range(1, 100)]
        public int TopTotal { get; set; }
        public bool DisplayBadgesWithNoData { get; set; }
        public bool DisplayUserRank { get; set; }

        public void DoValid(Action<string, Exception> addModelError)
        {
            // Only MY_GROUP and GROUP are checked here, and the error is keyed on GroupIdFilter.
            if (GroupIdFilter == "MY_GROUP" || GroupIdFilter == "GROUP")
            {
                if(!IsPivotGroupIdSetAndValid())
                    addModelError("GroupIdFilter", new ArgumentException("group missing", nameof(GroupIdFilter)));
            }
        }
    }
}
