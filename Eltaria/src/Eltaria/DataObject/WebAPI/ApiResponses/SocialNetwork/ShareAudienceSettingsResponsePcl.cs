/*
 * Response type that wraps one set of audience sharing settings, built on the shared controller
 * response base.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork {
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
    using ByNetwork;

    public class ShareAudienceSettingsResponsePcl : ControllerResponsePcl {
        /// <summary>
        /// Uses the base default constructor. The other two pass their arguments straight through,
        /// and the settings property stays null until set.
        /// </summary>
        public ShareAudienceSettingsResponsePcl() { }
        public ShareAudienceSettingsResponsePcl(bool s) : base(s) { }
        public ShareAudienceSettingsResponsePcl(bool s, string m) : base(s, m) { }

        public ShareAudienceSettings ShareAudienceSettings { get; set; }
    }
}
