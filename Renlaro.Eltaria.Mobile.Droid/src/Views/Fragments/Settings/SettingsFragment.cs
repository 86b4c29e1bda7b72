/*
 * Creates a SettingsFragmentAdapter for the settings recycler and binds its Groups property to the
 * view model's SettingsGroups, so the list follows that collection. The action bar title comes
 * from TxtTitleLabel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings
{
    /// <summary>
    /// The settings screen, in the root content frame: the view model's groups of settings, each
    /// opened or folded by a tap, its settings switched or run by a tap on their row.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.abc_grow_fade_in_from_bottom, Resource.Animation.abc_fade_out,
        Resource.Animation.abc_fade_in, Resource.Animation.abc_shrink_fade_out_from_bottom)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.settings.SettingsFragment")]
    public class SettingsFragment : FragmentBase<SettingsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_settings;

        protected override int SelectedMenuEntryId => Resource.Id.side_navigation_menu_settings;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The adapter is a plain RecyclerView.Adapter, so it gets its data through the Groups
            // binding below rather than through ItemsSource.
            var adapter = new SettingsFragmentAdapter();
            var settingsList = view.FindViewById<RecyclerView>(Resource.Id.settings_rv);
            settingsList.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
            settingsList.SetAdapter(adapter);

            var set = this.CreateBindingSet<SettingsFragment, SettingsViewModel>();
            // The binding writes Groups again whenever SettingsGroups is replaced, and the setter
            // moves the collection subscription and redraws.
            set.Bind(adapter).For(a => a.Groups).To(vm => vm.SettingsGroups);
            set.Apply();
        }

        /// <summary>
        /// With no view model the title is null.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel?.TxtTitleLabel);
        }
    }
}
