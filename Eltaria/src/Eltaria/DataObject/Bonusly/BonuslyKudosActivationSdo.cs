/*
 * Carries a kudos settings update for one configuration: two giveable limits, the activation flag,
 * and whether the limit applies to all kudos.
 */
namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyKudosActivationSdo
    {
        public BonuslyKudosActivationSdo()
        {

        }

        public string confId { get; set; }

        public int KudosMaxGiveable { get; set; }

        public int KudosMaxGiveableUser { get; set; }

        public bool IsKudosBonuslyActivated { get; set; }

        public bool ApplyMaxToAllKudos { get; set; }
    }
}
