/*
 * Returns extended hierarchical groups; the constructors build a failure from a flag and message,
 * a success from a group list, or an empty reply.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.UserGroup;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserGroups
{
    public class UserHierarchicalGroupsResponsePcl : ControllerResponsePcl
    {
        #region properties

        public List<HierarchicalGroupExtendedSdo> Groups { get; set; } = new List<HierarchicalGroupExtendedSdo>();
        #endregion

        #region constructors

        public UserHierarchicalGroupsResponsePcl(bool s, string m) : base(s, m)
        {
        }

        /// <summary>
        /// Replaces the initial empty list with the argument, so passing null leaves Groups null.
        /// </summary>
        public UserHierarchicalGroupsResponsePcl(List<HierarchicalGroupExtendedSdo> groups)
        {
            Success = true;
            Groups = groups;
        }

        public UserHierarchicalGroupsResponsePcl()
        {
        }

        #endregion
    }
}
