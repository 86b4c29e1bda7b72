/*
 * Wraps a group restriction with exactly the base type and title mapping, adding no behaviour of
 * its own.
 */
using Eltaria.DataObject.Challenges.Restrictions;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeGroupRestrictionViewModel : ChallengeRestrictionViewModel
    {
        public ChallengeGroupRestrictionViewModel(ChallengeRestrictionSdo restriction) : base(restriction)
        {
        }
    }
}
