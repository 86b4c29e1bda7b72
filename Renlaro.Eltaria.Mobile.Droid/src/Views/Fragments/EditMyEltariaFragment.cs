using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Root;
using UserStrings = Eltaria.Mobile.EmbeddedResources.User;
using MenuStrings = Eltaria.Mobile.EmbeddedResources.MenuStrings;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Channels;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    /// <summary>
    /// The channels of the user's feed (My Eltaria), in the root content frame: a tap on a channel
    /// adds or removes it, pulling the list reloads it. Opened from My Eltaria each tap is saved at
    /// once; otherwise (at registration) the save button saves the choice and goes on to the root.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, Resource.Animation.abc_shrink_fade_out_from_bottom)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.EditMyEltariaFragment")]
    public class EditMyEltariaFragment : FragmentBase<EditMyEltariaViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_edit_my_eltaria;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        protected override int SwipeRefreshId => Resource.Id.swipeRefreshLayout;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var description = view.FindViewById<TextView>(Resource.Id.txtSubtitle);
            var refresh = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            var channels = view.FindViewById<MvxRecyclerView>(Resource.Id.edit_my_eltaria_rv);
            var save = view.FindViewById<TextView>(Resource.Id.btnSave);
            ThemeHelper.FormatViewText(description, Android.Graphics.TypefaceStyle.Normal, 15);
            channels.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
            channels.ItemTemplateSelector = new EditMyEltariaChannelItemTemplateSelector();
            // Opened from My Eltaria, each tap is saved at once: no save button.
            save.Visibility = ViewModel?.NavigateFromMyEltaria == true ? ViewStates.Gone : ViewStates.Visible;
            save.Text = UserStrings.TxtSaveButton;

            var set = this.CreateBindingSet<EditMyEltariaFragment, EditMyEltariaViewModel>();
            set.Bind(description).For("Text").To(vm => vm.Description);
            set.Bind(refresh).For(v => v.RefreshCommand).To(vm => vm.RefreshCommand);
            set.Bind(refresh).For(v => v.Refreshing).To(vm => vm.IsLoading);
            set.Bind(channels).For(v => v.ItemsSource).To(vm => vm.CompanyChannelsVisibleCollection);
            set.Bind(channels).For(v => v.ItemClick).To(vm => vm.UpdateChannelCommand);
            set.Bind(save).For("Click").To(vm => vm.SaveCommand);
            set.Apply();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryChannels.ToFirstLetterUpperCase());
        }
    }
}
