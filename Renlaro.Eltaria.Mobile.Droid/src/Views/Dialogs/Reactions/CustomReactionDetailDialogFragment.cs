/*
 * Builds the dialog's tabbed pages from the view model once its IsLoaded flag is true, either
 * during view creation or from a later PropertyChanged event. SetupTabs gives the ViewPager an
 * adapter over the page descriptions from CreateTabs, links the TabLayout to it, and registers the
 * fragment as tab listener. Each page's view model is made lazily from the group and filter at its
 * index. Tab positions, filters and reaction groups share one index, which OnTabSelected uses to
 * pick the filter to run, and OnDestroyView drops both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Reactions
{
    /// <summary>
    /// Who reacted to a post, a comment or a chat message: one tab per filter (the "all" one first),
    /// each page listing the users of the group at the same position. Pages are built once the
    /// reactions are loaded; choosing a tab runs the filter command.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.reactions.CustomReactionDetailDialogFragment")]
    public class CustomReactionDetailDialogFragment : MvxDialogFragment<CustomReactionDetailViewModel>, TabLayout.IOnTabSelectedListener
    {
        private ViewPager _viewPager;
        private TabLayout _tabLayout;

        public CustomReactionDetailDialogFragment() { }

        protected CustomReactionDetailDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call's returned view is discarded; the bound layout inflated next is what
            // the dialog shows, and the decor background is cleared so only the layout's own
            // background is drawn.
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_custom_reaction_detail, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Sized after base.OnResume, once the dialog window is showing; writing the attributes
            // back makes it span the screen width and fit its content height.
            WindowManagerLayoutParams attributes = Dialog.Window.Attributes;
            attributes.Width = ViewGroup.LayoutParams.MatchParent;
            attributes.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = attributes;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null) return;

            ThemeHelper.FormatDialog(view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.dialogViewContainer));
            _tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabLayout);
            _viewPager = view.FindViewById<ViewPager>(Resource.Id.view_pager);

            // The reactions load after navigation: tabs are built now if they are there, else when
            // loading ends.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            if (ViewModel.IsLoaded)
            {
                SetupTabs();
            }
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                // Unsubscribing keeps a later IsLoaded change from rebuilding tabs on a destroyed
                // view and stops the view model holding this fragment.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            _tabLayout?.RemoveOnTabSelectedListener(this);

            base.OnDestroyView();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both the property name and the current value are checked, so IsLoaded turning false
            // does nothing.
            if (e.PropertyName == nameof(CustomReactionDetailViewModel.IsLoaded) && ViewModel.IsLoaded)
            {
                SetupTabs();
            }
        }

        private void SetupTabs()
        {
            // A missing pager, as when FindViewById found none, leaves the dialog without tabs.
            if (_viewPager == null)
            {
                return;
            }

            // The listener is removed before being added again, so a second build after IsLoaded
            // turns true once more does not register it twice; SetupWithViewPager then recreates
            // the tabs from the adapter's pages.
            _tabLayout.RemoveOnTabSelectedListener(this);
            _viewPager.Adapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, CreateTabs());
            _tabLayout.SetupWithViewPager(_viewPager);
            _tabLayout.AddOnTabSelectedListener(this);
        }

        /// <summary>
        /// Filters and groups are built side by side, so the filter at a position labels the group at
        /// the same position.
        /// </summary>
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            // Missing filters or reactions become empty lists; with 3 groups and 2 filters the
            // third page gets a null title, and with no groups there are no pages.
            var filters = ViewModel.Filters?.ToList() ?? new List<CustomReactionDetailFilterViewModel>();

            return (ViewModel.Reactions?.ToList() ?? new List<CustomReactionDetailGroupViewModel>())
                .Select((group, index) => new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(ChatReactionsDetailTabFragment),
                    Title = filters.ElementAtOrDefault(index)?.Label,
                    LoadViewModel = () =>
                    {
                        // Loaded by hand: the pager makes its pages outside navigation.
                        var tab = (ChatReactionsDetailTabViewModel)AndroidService.Instance.ViewModelLoader.LoadViewModel<ChatReactionsDetailTabViewModel.Navigation>(
                            new MvxViewModelRequest(typeof(ChatReactionsDetailTabViewModel), null, null),
                            new ChatReactionsDetailTabViewModel.Navigation(group),
                            null);
                        // The title is read from the captured index, so the page's view model
                        // carries the same label as its tab; a null GroupType on the next line
                        // gives a null string, which TryParse rejects, leaving ReactionType null.
                        tab.Title = filters.ElementAtOrDefault(index)?.Label;
                        // The group's reaction type, as the chat reaction of the same name; none for "all".
                        tab.ReactionType = Enum.TryParse(group.GroupType?.ToString(), out ChatMessageReactionTypeSdo type) ? type : null;
                        return tab;
                    }
                })
                .ToList();
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // The tab position indexes Filters in the order CreateTabs used for titles; a position
            // past the end gives null and runs nothing.
            var filter = ViewModel?.Filters?.ElementAtOrDefault(tab.Position);
            if (filter != null)
            {
                ViewModel.SelectFilterCommand.Execute(filter);
            }
        }

        /// <summary>
        /// Only a new selection filters; leaving or reselecting a tab needs no work.
        /// </summary>
        public void OnTabUnselected(TabLayout.Tab tab) { }

        public void OnTabReselected(TabLayout.Tab tab) { }
    }
}
