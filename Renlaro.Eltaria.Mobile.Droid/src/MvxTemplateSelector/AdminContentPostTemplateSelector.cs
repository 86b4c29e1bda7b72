/*
 * Picks a card layout for each admin content post by its soc type, and the chosen layout resource
 * id also serves as the RecyclerView view type.
 */
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Admin.Content;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class AdminContentPostTemplateSelector : MvxTemplateSelector<AdminContentPostViewModel>
    {
        /// <summary>
        /// Identity mapping: SelectItemViewType already returns layout ids, so the view type is the
        /// layout to inflate.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(AdminContentPostViewModel post)
        {
            switch (post.Post.PostSocType)
            {
                case PostSocTypeSdo.ContentTriviaMemory:
                    return Resource.Layout.item_admin_content_light_ugc;

                case PostSocTypeSdo.poll:
                    return Resource.Layout.item_admin_content_moblock;

                default:
                    return Resource.Layout.item_admin_content_standard;
            }
        }
    }
}
