/*
 * Sets up the failed posts screen: an MvxRecyclerView bound to Contents, whose rows are styled
 * through a StaticBindableRecyclerAdapter, and a send-all button bound to SendAllUgcsCommand. The
 * visibility of the list, button and progress bar is not bound. UpdateVisibility sets it once at
 * setup and again whenever HasContents or IsLoading changes, and OnDestroyView removes that
 * PropertyChanged subscription.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.FailedUGCs;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Theme;
using ResourceString = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.FailedUGCs
{
    /// <summary>
    /// The user's posts that failed to publish, shown in the root content frame like My Contents,
    /// with a button resending them all.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
        Resource.Animation.slide_in_right, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.slide_out_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.failedugcs.FailedUGCsFragment")]
    public class FailedUGCsFragment : FragmentBase<FailedUGCsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_failed_ugcs;

        protected override int SelectedMenuEntryId => Resource.Id.menu_social;

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle("");
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view nothing is set up and no subscription is made, and the removal in
            // OnDestroyView still runs harmlessly.
            if (view == null)
                return;

            AppLogger.Instance.TrackView(this);
            InitLayout(view);
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            base.OnDestroyView();
        }

        private void InitLayout(View view)
        {
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.failed_ugcs_recycler_view);
            // The adapter gets the fragment's binding context and the styling sets keyed by
            // layout; item_failed_ugc, set as the template next, is the key those sets use.
            recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            recyclerView.ItemTemplateId = Resource.Layout.item_failed_ugc;

            var sendAllButton = view.FindViewById<Button>(Resource.Id.failed_ugcs_send_all_button);
            // The label is set from the string resource directly, not bound.
            sendAllButton.Text = ResourceString.TxtSendAllFailedUgcBtnLabelLabel;
            ThemeHelper.FormatButtonOk(sendAllButton);

            var set = this.CreateBindingSet<FailedUGCsFragment, FailedUGCsViewModel>();
            set.Bind(recyclerView).For(v => v.ItemsSource).To(vm => vm.Contents);
            // Click is bound by name, so a tap runs SendAllUgcsCommand.
            set.Bind(sendAllButton).For("Click").To(vm => vm.SendAllUgcsCommand);
            set.Apply();

            // Subscribed after the bindings and followed by one direct call, since PropertyChanged
            // reports only later changes and the current state must be applied now.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            UpdateVisibility();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FailedUGCsViewModel.HasContents) || e.PropertyName == nameof(FailedUGCsViewModel.IsLoading))
                UpdateVisibility();
        }

        /// <summary>
        /// The list and its send-all button show while there are failed posts; the loader while
        /// they are read.
        /// </summary>
        private void UpdateVisibility()
        {
            // A property change can arrive after the view is gone or without a view model, and
            // then nothing is touched.
            if (View == null || ViewModel == null)
                return;

            // Example: HasContents false and IsLoading true hides the list and button and shows
            // only the progress bar; both true shows all three.
            var contentsState = ViewModel.HasContents ? ViewStates.Visible : ViewStates.Gone;
            View.FindViewById<MvxRecyclerView>(Resource.Id.failed_ugcs_recycler_view).Visibility = contentsState;
            View.FindViewById<Button>(Resource.Id.failed_ugcs_send_all_button).Visibility = contentsState;
            View.FindViewById<ProgressBar>(Resource.Id.failed_ugcs_progress).Visibility = ViewModel.IsLoading ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Styles each failed post row: its title bold, its description and media count plain.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var itemBindingSet = new StaticBindingSet();
            // Each Do styles the view with that id in a row, in code rather than through bindings.
            itemBindingSet.Bind<TextView>(Resource.Id.failed_ugc_title).Do(textView =>
            {
                textView.FormatViewText(Android.Graphics.TypefaceStyle.Bold, 15);
            });
            itemBindingSet.Bind<TextView>(Resource.Id.failed_ugc_desc).Do(textView =>
            {
                textView.FormatViewText(Android.Graphics.TypefaceStyle.Normal, 15);
            });
            itemBindingSet.Bind<View>(Resource.Id.failed_ugc_separator).Do(separator =>
            {
                // The separator color comes from the theme each time a row is styled.
                separator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            });

            return new Dictionary<int, StaticBindingSet> { { Resource.Layout.item_failed_ugc, itemBindingSet } };
        }
    }
}
