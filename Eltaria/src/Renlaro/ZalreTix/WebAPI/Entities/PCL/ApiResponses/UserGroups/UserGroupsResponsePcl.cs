/*
 * Returns groups for a selector along with top level info and selected group ids; several
 * constructors cover failure, groups only, and groups with level info.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserGroups
{
    public class UserGroupsResponsePcl : ControllerResponsePcl
    {
        /// <summary>
        /// All three lists start empty before any constructor body runs, so a constructor that
        /// skips one leaves it empty, not null; SelectedGroups is never set by a constructor.
        /// </summary>
        public List<UserGroupForSelectorSdo> Groups { get; set; } = new List<UserGroupForSelectorSdo>();
        public List<TopGroupLevelInfosSdo> TopGroupLevelInfos { get; set; } = new List<TopGroupLevelInfosSdo>();
        public List<Guid> SelectedGroups { get; set; } = new List<Guid>();


        public UserGroupsResponsePcl(bool s, string m) : base(s, m)
        {
        }

        public UserGroupsResponsePcl(List<UserGroupForSelectorSdo> groups, List<TopGroupLevelInfosSdo> topGroupLevelInfos)
        {
            Success = true;
            this.Groups = groups;
            this.TopGroupLevelInfos = topGroupLevelInfos;
        }

        public UserGroupsResponsePcl(List<UserGroupForSelectorSdo> groups)
        {
            Success = true;
            this.Groups = groups;
        }

        public UserGroupsResponsePcl()
        {
        }
    }
}
