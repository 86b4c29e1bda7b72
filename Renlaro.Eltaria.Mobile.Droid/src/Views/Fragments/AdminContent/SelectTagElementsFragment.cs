/*
 * Dialog where the user picks channels and categories for tagging, using the lists held by
 * ChannelsCategoriesPopupViewModel. Each list gets an adapter only when the view model has at
 * least one item for it. A click toggles the item in the view model's selected list, matching
 * items by Id. Cancelling the dialog runs the view model's CancelCommand, and every resume
 * stretches the dialog to full width.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Extensions;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.admincontent.SelectTagElementsFragment")]
    public class SelectTagElementsFragment : DialogFragmentBase<ChannelsCategoriesPopupViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_popup_tag_elements;

        public override void OnResume()
        {
            base.OnResume();

            // The window attributes are read, changed and written back. This gives a full-width
            // dialog whose height wraps its content, and it is reapplied on every resume.
            var layoutParams = Dialog.Window.Attributes;
            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = layoutParams;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.layout).FormatDialog();
            View.FindViewById<TextView>(Resource.Id.textView).FormatDialogTitle();
            View.FindViewById<TextView>(Resource.Id.textView2).FormatDialogTitle();
            View.FindViewById<TextView>(Resource.Id.button_cancel).FormatDialogButtonCancel();
            View.FindViewById<TextView>(Resource.Id.button_ok).FormatDialogButtonOk();

            // When ViewModel is null, the lifted comparison of null with 0 is false, so neither
            // list is set up and that recycler view has no adapter.
            if (ViewModel?.Channels.Safe().Count() > 0)
            {
                InitChannels();
            }
            if (ViewModel?.Categories.Safe().Count() > 0)
            {
                InitCategories();
            }            
        }

        private void InitChannels()
        {
            var recyclerviewChannels = View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerview_channels);
            // The adapter gets a copy (ToList) of the current selection to show the initial marks.
            // Clicks change ViewModel.SelectedChannels through OnClickChannel, not this copy.
            // Turning off the item animator redraws rows without change animations.
            recyclerviewChannels.Adapter = new ChannelSelectionAdapter(OnClickChannel, BindingContext as IMvxAndroidBindingContext, null) { SelectedChannels = ViewModel?.SelectedChannels.Safe().ToList() };
            recyclerviewChannels.SetItemAnimator(null);
            // Adds a separator of thickness 1 between channel rows, in the theme's list separator
            // color; the category list gets no separator.
            recyclerviewChannels.FormatRecyclerViewDefaultItemDecoration(1, ThemeService.Instance.ListSeparatorColor);
        }

        private void InitCategories()
        {
            var recyclerviewCategories = View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerview_categories);
            recyclerviewCategories.Adapter = new CategorySelectionAdapter(OnClickCategory, BindingContext as IMvxAndroidBindingContext, null) { SelectedCategories = ViewModel?.SelectedCategories.Safe().ToList() };
            recyclerviewCategories.SetItemAnimator(null);
        }

        private void OnClickChannel(object sender, ChannelSdo channel)
        {
            if (ViewModel != null && channel != null)
            {
                // Items match by Id, not by reference. For example, if a channel with Id 5 is
                // selected, clicking any instance with Id 5 removes the stored one, and clicking
                // again adds the clicked instance back.
                ChannelSdo selectedChannel = ViewModel.SelectedChannels.Safe().FirstOrDefault(u => u.Id == channel.Id);
                if (selectedChannel != null)
                {
                    ViewModel.SelectedChannels.Remove(selectedChannel);
                }
                else
                {
                    ViewModel.SelectedChannels.Add(channel);
                }
            }
        }

        private void OnClickCategory(object sender, CategoryLightSdo category)
        {
            if (ViewModel != null && category != null)
            {
                // Categories toggle the same way as channels, matched by Id.
                CategoryLightSdo selectedItem = ViewModel.SelectedCategories.Safe().FirstOrDefault(u => u.Id == category.Id);
                if (selectedItem != null)
                {
                    ViewModel.SelectedCategories.Remove(selectedItem);
                }
                else
                {
                    ViewModel.SelectedCategories.Add(category);
                }
            }
        }

        public override void OnCancel(IDialogInterface dialog)
        {            
            // Because the dialog is cancelable, a back press or an outside tap ends up here and
            // runs CancelCommand. ViewModel is used without a null check.
            ViewModel.CancelCommand.Execute(null);
        }
    }
}
