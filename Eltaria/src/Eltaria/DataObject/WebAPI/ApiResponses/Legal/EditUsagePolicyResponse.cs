/*
 * Controller response for the usage policy editor. It carries the policies with their editor data,
 * default texts and group settings. It also carries the lists that fill the editor: available
 * languages, user content languages, selectable groups, and the Guids of the groups already
 * selected.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.Legal.Admin;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Legal
{
    public class EditUsagePolicyResponse : ControllerResponsePcl
    {
        //SDO
        public List<UsagePolicyAdminWithEditorSdo> UsagePolicies { get; set; }
        public List<UsagePolicyAdminTextSdo> DefaultTexts { get; set; }
        public UsagePoliciesByGroupSettingsSdo UsagePoliciesByGroupSettings { get; set; }

        //Lists
        public List<OrderedLanguageSdo> AvailableLanguages { get; set; }
        public List<OrderedUserContentCultureSdo> UserContentLanguages { get; set; }
        public List<UserGroupForSelectorSdo> AvailableGroups { get; set; }
        public List<Guid> SelectedGroupIds { get; set; }

        /// <summary>
        /// Nullable, so the response can also express that no default group is set.
        /// </summary>
        public Guid? DefaultGroupId { get; set; }
    }
}
