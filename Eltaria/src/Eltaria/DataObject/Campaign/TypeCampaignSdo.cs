/*
 * Campaign types with None at -1, so the default value 0 is Double; only the first four members
 * carry EnumMember.
 */
using System.Runtime.Serialization;

namespace Eltaria.DataObject.Campaign
{
    public enum TypeCampaignSdo
    {
        [EnumMember]
        None = -1,
        [EnumMember]
        Double = 0,
        [EnumMember]
        Triple = 1,
        [EnumMember]
        HighLight = 2,
        Bird = 3,
        Campaign = 4,
        Cocorico = 5,
        Profile = 6,
        compare = 7,
        figvideo = 8
    }
} 
