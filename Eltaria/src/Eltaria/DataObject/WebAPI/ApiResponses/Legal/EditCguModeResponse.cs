/*
 * Controller response for editing the Cgu mode, carrying usage policy settings by group and a list
 * of top-level group infos. Its only constructor takes the base's boolean.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Legal
{
    public class EditCguModeResponse : ControllerResponsePcl
    {
        public EditCguModeResponse(bool s) : base(s)
        {
        }

        public UsagePoliciesByGroupSettingsSdo UsagePoliciesByGroupSettings { get; set; }
        public List<TopGroupLevelInfosSdo> Groups { get; set; }
    }

}
