using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// A category chosen on the publish screen, shown as a removable row. Its remove button hands the
    /// row back to the parent's RemoveSelectedCategoryCommand.
    /// </summary>
    public class SelectedCategoryViewModel : MvxViewModel
    {
        public SelectedCategoryViewModel(CategoryLightSdo category, AdminContentPublishViewModel parentViewModel)
        {
            Category = category;
            ParentViewModel = parentViewModel;
        }

        public CategoryLightSdo Category { get; }

        public AdminContentPublishViewModel ParentViewModel { get; }

        public string Name => Category?.Name;
    }
}
