/*
 * Lists joinable groups in a RecyclerView whose adapter is rebuilt whenever the view model's
 * Groups property is replaced. The list is refreshed whenever that collection reports a change,
 * such as an added page. A scroll listener asks the view model for the next page, and both click
 * callbacks from the adapter run the same JoinGroupCommand. OnDestroyView drops the subscriptions
 * to the view model and to the current collection, along with the adapter.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    /// <summary>
    /// Every discussion group the user may join, opened from the chat list's "read more"; the next
    /// page loads near the end of the list. Tapping a group or its join button opens it, which
    /// joins it.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.container_content, true,
        Resource.Animation.slide_in_left,
        Resource.Animation.slide_out_left,
        Resource.Animation.slide_in_right,
        Resource.Animation.slide_out_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatJoinGroupFragment")]
    public class ChatJoinGroupFragment : FragmentBase<ChatJoinGroupViewModel>, IChatJoinGroupClickListener
    {
        private RecyclerView _recyclerView;
        private ChatJoinGroupFragmentAdapter _adapter;
        /// <summary>
        /// The collection currently subscribed to is kept apart from ViewModel.Groups, so its
        /// handler can still be removed after the view model has replaced that list.
        /// </summary>
        private INotifyCollectionChanged _groups;

        protected override int FragmentId => Resource.Layout.fragment_chat_join_group;

        /// <summary>
        /// The chat entry's id, from the same key the bottom bar uses for its chat item.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryChat).GetMenuEntryViewId();

        protected override void SetSupportActionLeftButton() => ((RootActivity)Activity).SetBackArrow();

        protected override void SetSupportActionBarTitle() => ((RootActivity)Activity).SetSupportActionBarTitle(ChatStrings.TxtDiscussionGroupsTitle);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            if (view == null)
            {
                return;
            }

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            // Paging is driven by scroll: the listener's callback runs LoadNextGroupsCommand.
            _recyclerView.AddOnScrollListener(new LoadMoreMembersOnScrollListener(() => ViewModel.LoadNextGroupsCommand.Execute()));

            // Subscribed before SetAdapter so a later Groups replacement is not missed, while
            // SetAdapter covers a list already present.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            SetAdapter();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatJoinGroupViewModel.Groups))
            {
                SetAdapter();
            }
        }

        /// <summary>
        /// The adapter reads the list it is given; a new list gets a new adapter, and a next page
        /// added to the list refreshes it.
        /// </summary>
        private void SetAdapter()
        {
            // The old collection is released first, so repeated calls never leave two
            // subscriptions or a handler on a replaced list.
            if (_groups != null)
            {
                _groups.CollectionChanged -= Groups_CollectionChanged;
                _groups = null;
            }

            // With no recycler or no list, nothing new is attached and the old collection stays
            // released.
            if (_recyclerView == null || ViewModel.Groups == null)
            {
                return;
            }

            _groups = ViewModel.Groups;
            _groups.CollectionChanged += Groups_CollectionChanged;
            _adapter = new ChatJoinGroupFragmentAdapter(ViewModel.Groups, this);
            _recyclerView.SetAdapter(_adapter);
        }

        /// <summary>
        /// Any change, whether an added page or a removal, redraws every row.
        /// </summary>
        private void Groups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => _adapter?.NotifyDataSetChanged();

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            if (_groups != null)
            {
                _groups.CollectionChanged -= Groups_CollectionChanged;
                _groups = null;
            }

            // The adapter is told first, then detached from the recycler, and both references are
            // cleared so neither outlives the view.
            _adapter?.OnDestroyView();
            _adapter = null;
            _recyclerView?.SetAdapter(null);
            _recyclerView = null;
        }

        public async void OnJoinGroupClicked(ChatDialogViewModel viewModel)
        {
            // Joining and opening share one command, with the tapped group as its argument.
            await ViewModel.JoinGroupCommand.ExecuteAsync(viewModel);
        }

        public async void OnGroupClicked(ChatDialogViewModel viewModel)
        {
            await ViewModel.JoinGroupCommand.ExecuteAsync(viewModel);
        }
    }
}
