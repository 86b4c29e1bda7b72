/*
 * Response for a privacy settings update that can name the setting involved alongside the base
 * result.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PrivacySettings;

namespace Eltaria.DataObject.WebAPI.ApiResponses.PrivacySettings
{
    public class UpdatePrivacySettingsResponsePcl : ControllerResponsePcl
    {
        //--------------------------------------------------------------------
        //-      Contructors
        //--------------------------------------------------------------------
        public UpdatePrivacySettingsResponsePcl() : base() { }
        public UpdatePrivacySettingsResponsePcl(bool s) : base(s) { }
        public UpdatePrivacySettingsResponsePcl(bool s, string m) : base(s, m) { }
        /// <summary>
        /// Only this constructor sets Setting; the other three leave it null, so a null Setting
        /// means none was named.
        /// </summary>
        public UpdatePrivacySettingsResponsePcl(bool s, string m, PrivacySettingNameSdo setting) : base(s, m)
        {
            // The non-nullable argument is stored in the nullable property, so after this
            // constructor Setting always holds a value.
            this.Setting = setting;
        }

        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------
        public PrivacySettingNameSdo? Setting { get; set; }
    }
}
