/*
 * Carries a configuration id as text and an on/off flag used to toggle activation.
 */
namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyActivationSdo
    {
        public BonuslyActivationSdo()
        {

        }

        public string confId{ get; set; }

        public bool isActive{ get; set; }
    }
}
