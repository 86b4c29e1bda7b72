/*
 * Bottom-sheet dialog with two grids of tags: one titled for suggested channels and one for
 * suggested categories. Their contents come through MvvmCross bindings in the inflated layout.
 * Tapping a channel runs the view model's channel command with the whole tag, closes the sheet
 * and, when hosted by the root activity, goes back home. Tapping a category runs the category
 * command with the tag's Category and then closes the sheet.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class CategoriesBottomSheetDialog : BottomSheetFragmentBase<ChannelsAndCategoriesActionSheetViewModel>
    {
        /// <summary>
        /// The getter builds a new command each time it is read. OnCreateView reads each of the two
        /// commands once, when wiring item clicks.
        /// </summary>
        public IMvxAsyncCommand<TagElementViewModel> NavigateToCategoryCommand
            => new MvxAsyncCommand<TagElementViewModel>(DoNavigateToCategoryCommand);

        public IMvxAsyncCommand<TagElementViewModel> NavigateToChannelCommand
            => new MvxAsyncCommand<TagElementViewModel>(DoNavigateToChannelCommand);
        
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the view returned is the bound layout inflated below.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate uses this fragment's binding context, so the layout's bindings to the
            // view model take effect. No parent is attached here.
            var rootView = this.BindingInflate(Resource.Layout.ChannelsAndCategoriesActionSheet, null);
            // Passing this requires the fragment, through its base, to implement the dialog
            // show-listener interface.
            Dialog.SetOnShowListener(this);
            // Clears the window background so that only the themed root layout color shows.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            var rootLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.actionSheetBackground);
            rootLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            var recentCategoryTitleTextView = rootView.FindViewById<TextView>(Resource.Id.recentCategoryTitleTextView);
            ThemeHelper.FormatViewText(recentCategoryTitleTextView,TypefaceStyle.Normal);
            recentCategoryTitleTextView.Text = WriteContentStrings.TxtSuggestChannelTitle;
            // Despite the recentCategory names, this grid shows channels, and its taps go to
            // channel navigation.
            var recentCategoryRecyclerView = rootView.FindViewById<MvxRecyclerView>(Resource.Id.recentChannelsRecyclerView);
            // Both grids use GridSpaceItemDecoration with the same value, 8, so their item spacing
            // matches.
            recentCategoryRecyclerView.AddItemDecoration(new GridSpaceItemDecoration(8));
            recentCategoryRecyclerView.ItemClick = NavigateToChannelCommand;
            var suggestedCategoryTitleTextView = rootView.FindViewById<TextView>(Resource.Id.suggestedCategoryTitleTextView);
            ThemeHelper.FormatViewText(suggestedCategoryTitleTextView,TypefaceStyle.Normal);
            suggestedCategoryTitleTextView.Text = WriteContentStrings.TxtSuggestCategoryTitle;
            var suggestedCategoryRecyclerView = rootView.FindViewById<MvxRecyclerView>(Resource.Id.suggestedChannelsRecyclerView);
            suggestedCategoryRecyclerView.AddItemDecoration(new GridSpaceItemDecoration(8));
            suggestedCategoryRecyclerView.ItemClick = NavigateToCategoryCommand;
            return rootView;
        }

        private async Task DoNavigateToCategoryCommand(TagElementViewModel category)
        {
            // Only the tag's Category is passed, unlike the channel path, which passes the whole
            // tag.
            ViewModel.ShowCategoryCommand.Execute(category.Category);
            // Execute is not awaited, so closing begins as soon as the command has been started.
            await ViewModel.Close();
        }

        private async Task DoNavigateToChannelCommand(TagElementViewModel category)
        {
            ViewModel.ShowChannelCommand.Execute(category);
            await ViewModel.Close();

            // Only a RootActivity host is sent home; any other host stays where it is.
            if (Activity is Activities.RootActivity)
            {
                (Activity as Activities.RootActivity).GoBackHome();
            }
        }
    }
}
