/*
 * Carries per-user Cp preferences, each a SomId with a listening permission flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.CompanyPages
{
    public class UserCompanyPagesPreferencesRequestPcl
    {
        public List<UserCpPreference> Preferences { get; set; }
    }

    /// <summary>
    /// A single preference entry.
    /// </summary>
    public class UserCpPreference
    {
        public Guid SomId { get; set; }
        public bool AllowAdminsToListen { get; set; }
    }
}
