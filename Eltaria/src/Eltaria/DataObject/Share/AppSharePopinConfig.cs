/*
 * Settings for a share popin: user social accounts, company endorsement settings and executive
 * accounts as JSON strings, untyped object lists for connected networks and company pages, a
 * comment permission flag, a scheduling day limit and a date format.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Share
{
    public class AppSharePopinConfig
    {
        public string JsonUserSocialAccountsDictionary { get; set; }
        public string JsonCompanyEndorsementSettingsDictionnary { get; set; }
        public List<object> JsObjectForConnectedSocialNetworks { get; set; }
        public List<object> JsObjectForCompanyPages { get; set; }
        public bool UserCanCommentPostOnSharing { get; set; }
        public int PostSchedulingMaxDays { get; set; }
        public string ClientDisplayDateFormat { get; set; }
        public string JsonMyExecutivesAccounts { get; set; }
    }
}
