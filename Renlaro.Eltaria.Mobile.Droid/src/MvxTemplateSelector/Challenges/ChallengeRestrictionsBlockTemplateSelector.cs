/*
 * Gives every challenge restrictions block the same layout, so the adapter has a single view type
 * whatever the item holds; the layout id is returned as that view type.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Challenges;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Challenges
{
    public class ChallengeRestrictionsBlockTemplateSelector : MvxTemplateSelector<ChallengeRestrictionsBlockViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(ChallengeRestrictionsBlockViewModel forItemObject)
        {
            var type = forItemObject.Type;
            return Resource.Layout.challenge_restrictions_block;
        }
    }
}
