using Eltaria.DataObject.Company.Enumerations;

namespace Eltaria.Mobile.Common.Models.SocialActions
{
    /// <summary>
    /// The company's endorsement rule for one social network: the kind, and the tag added to shares.
    /// </summary>
    public class EndorsementSetting
    {
        public EndorsementTypeSdo Type { get; set; }
        public string EndorsementTag { get; set; }
    }
}
