/*
 * Company settings for one social action type on one network: scoring, an optional daily limit and
 * a share-off flag. The action and network are stored as strings and exposed as nullable enums.
 */
using System;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.CompanyActionType
{
    public class CopActionTypeSettingsSdo
    {
        public String SonName { get; set; }

        [CopSettingsType(typeof(SocialActionTypeSdo))]
        public String ActionType { get; set; }
        /// <summary>
        /// A null string yields null through the ?. operator, and ToEnumSafe is not called.
        /// </summary>
        public SocialActionTypeSdo? ActionTypeEnum => ActionType?.ToEnumSafe<SocialActionTypeSdo>();
        public SocialNetworkNameSdo? SonNameEnum => SonName?.ToEnumSafe<SocialNetworkNameSdo>();
        public int Scoring { get; set; }
        public int? DailyLimits { get; set; }
        public bool IsShareOff { get; set; }
        public Guid ActId { get; set; }
    }
}
