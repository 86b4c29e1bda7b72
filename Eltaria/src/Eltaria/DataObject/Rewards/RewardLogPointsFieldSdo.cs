/*
 * Columns of the reward points log, each labelled by a Display name; values run by position from
 * Receiver 0 to BonusGiven 3.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Rewards
{
    public enum RewardLogPointsFieldSdo
    {
        [Display(Name = "BonUserName")]
        Receiver,
        
        [Display(Name = "Bon ReceptionDate")]
        BonusDate,
        
        [Display(Name = "Bon SocialAction")]
        SocialAction,
        
        [Display(Name = "Bon Bonus")]
        BonusGiven
    }
}
