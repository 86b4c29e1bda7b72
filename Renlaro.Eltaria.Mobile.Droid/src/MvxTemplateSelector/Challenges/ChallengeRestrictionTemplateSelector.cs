/*
 * Maps each challenge restriction type to the small badge layout that shows it, with a placeholder
 * layout for types not listed; layout ids double as view types.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Challenges
{
    public class ChallengeRestrictionTemplateSelector : MvxTemplateSelector<ChallengeRestrictionViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(ChallengeRestrictionViewModel restriction)
        {
            switch (restriction.Type)
            {
                case ChallengeRestrictionTypeSdo.RestrictedAge:
                    return Resource.Layout.challenge_restriction_triangle;

                // These two types share the pastille layout and view type, so they render
                // identically in the list.
                case ChallengeRestrictionTypeSdo.RestrictedAgeUnknownMax:
                case ChallengeRestrictionTypeSdo.TopUserValidated:
                    return Resource.Layout.challenge_restriction_pastille;

                case ChallengeRestrictionTypeSdo.RestrictedGender:
                    return Resource.Layout.challenge_restriction_info;

                case ChallengeRestrictionTypeSdo.Eliminator:
                    return Resource.Layout.challenge_restriction_triangle_reverse;
            }

            // Reached for any enum value not named in the switch, which then shows the placeholder
            // layout.
            return Resource.Layout.item_generic_in_progress;
        }
    }
}
