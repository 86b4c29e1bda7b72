using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.Invitations.Filters;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class InvitationsFiltersTemplateSelector : MvxTemplateSelector<InvitationFilterViewModel>
    {
        /// <summary>
        /// The view type is the layout id.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        /// <summary>
        /// Every filter uses the same layout whatever its contents: the filter section template
        /// whose title the filters view styles.
        /// </summary>
        protected override int SelectItemViewType(InvitationFilterViewModel forItemObject)
        {
            return Resource.Layout.template_invitation_filter_section;
        }
    }
}
