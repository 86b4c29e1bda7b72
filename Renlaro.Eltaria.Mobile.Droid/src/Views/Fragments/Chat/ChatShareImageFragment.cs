/*
 * Lets the user share an image with a user or a chat room picked from a list. The list is built
 * only once ViewModel.HasLoaded is true. That happens either in OnViewCreated, if loading already
 * finished, or in the PropertyChanged handler subscribed in OnViewModelSet. Both paths set up the
 * same adapter, a 6 dp item spacing, a load-more listener that calls LoadNextMembersCommand, and
 * no item animations. The adapter reports clicks through IChatShareLinkClickListener, and each
 * callback forwards to a view model command. OnDestroyView tears down the adapter and list, while
 * the PropertyChanged handler stays until OnDestroy.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.container_content, true, Android.Resource.Animation.FadeIn,
                Android.Resource.Animation.FadeOut)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatShareImageFragment")]
    public class ChatShareImageFragment : FragmentBase<ChatShareImageViewModel>, IChatShareLinkClickListener
    {
        private MvxSubscriptionToken _scrollToTopToken;

        /// <summary>
        /// Set in OnViewCreated and cleared in OnDestroyView; the property handler and the scroll
        /// handler check it so they do nothing while no view exists.
        /// </summary>
        private RecyclerView _recyclerView;

        protected override int FragmentId => Resource.Layout.fragment_chat_share_image;

        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryChat).GetMenuEntryViewId();

        /// <summary>
        /// Subscribed once per view model and removed in OnDestroy, so it outlives single views.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other view model properties are ignored.
            if (e.PropertyName == nameof(ViewModel.HasLoaded))
            {
                // If the view does not exist yet, this path does nothing, and OnViewCreated builds
                // the list once the view is created.
                if (ViewModel.HasLoaded && _recyclerView != null)
                {
                    ChatShareImageRecyclerViewAdapter adapter = new ChatShareImageRecyclerViewAdapter(ViewModel, this);
                    _recyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                    // Spacing is 6 dp turned into pixels and cut to an int; for example, a density
                    // of 2.75 gives 16.5, stored as 16.
                    _recyclerView.AddItemDecoration(new ChatShareItemDecoration((int)(6 * Context.Resources.DisplayMetrics.Density), (int)(6 * Context.Resources.DisplayMetrics.Density)));
                    _recyclerView.AddOnScrollListener(new ChatShareLinkLoadMoreListener((() => ViewModel.LoadNextMembersCommand.Execute())));
                    _recyclerView.SetAdapter(adapter);
                    // A null animator turns off item change animations on this list.
                    _recyclerView.SetItemAnimator(null);
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollToTopMessage>(ref _scrollToTopToken, ScrollToTopMessageReceived);

            AppLogger.Instance.TrackView(this);

            _recyclerView = View.FindViewById<RecyclerView>(Resource.Id.replace_here);

            // HasLoaded may already be true when the view appears; the handler above reacts only
            // to a change, so the list must be built here in that case.
            if (ViewModel != null && ViewModel.HasLoaded)
            {
                ChatShareImageRecyclerViewAdapter adapter = new ChatShareImageRecyclerViewAdapter(ViewModel, this);
                _recyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                _recyclerView.AddItemDecoration(new ChatShareItemDecoration((int)(6 * Context.Resources.DisplayMetrics.Density), (int)(6 * Context.Resources.DisplayMetrics.Density)));
                _recyclerView.AddOnScrollListener(new ChatShareLinkLoadMoreListener((() => ViewModel.LoadNextMembersCommand.Execute())));
                _recyclerView.SetAdapter(adapter);
                _recyclerView.SetItemAnimator(null);
            }
        }

        private void ScrollToTopMessageReceived(ScrollToTopMessage message)
        {
            if (_recyclerView == null)
            {
                return;
            }

            _recyclerView.PostDelayed(() => { _recyclerView.SmoothScrollToPosition(0); }, 0);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            EltariaMvxMessenger.Instance.Unsubscribe<ScrollToTopMessage>(ref _scrollToTopToken);

            // The adapter gets a chance to run its own OnDestroyView before it is detached from
            // the list.
            var adapter = (ChatShareImageRecyclerViewAdapter)_recyclerView.GetAdapter();
            if (adapter != null)
            {
                adapter.OnDestroyView();
            }

            // After detaching and disposing, the field is cleared so later messages and property
            // changes find no list.
            _recyclerView.SetAdapter(null);
            _recyclerView.Dispose();
            _recyclerView = null;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The action bar is rebuilt on every start; the create-group label appears only when
            // the current company parameters enable private chat.
            var eltariaActionBar = new EltariaActionBarBuilder().ShowCreateGroupLabel(EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled).Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Removing the handler here pairs with OnViewModelSet, so a destroyed fragment no
            // longer reacts to view model changes.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        protected override void SetSupportActionLeftButton() => ((RootActivity)Activity).SetBackArrow();

        protected override void SetSupportActionBarTitle() => ((RootActivity)Activity).SetSupportActionBarTitle(ChatStrings.TxtChatShareLinkTitle);

        /// <summary>
        /// Builds the same action bar as OnStart, with the same private-chat rule for the
        /// create-group label.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            var eltariaActionBar = new EltariaActionBarBuilder().ShowCreateGroupLabel(EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled).Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        /// <summary>
        /// The interface callbacks return void, so the command is awaited inside an async void
        /// method; the adapter that calls it does not wait for the send to finish.
        /// </summary>
        public async void OnUserSendButtonClicked(ChatShareUserItemViewModel user)
        {
            await ViewModel.SendImageToUserCommand.ExecuteAsync(user);
        }

        public async void OnDialogSendButtonClicked(ChatShareDialogItemViewModel room)
        {
            await ViewModel.SendImageToRoomCommand.ExecuteAsync(room);
        }

        public async void OnUserImageClicked(Guid userId)
        {
            await ViewModel.ShowUserProfileCommand.ExecuteAsync(userId);
        }

        public void OnSearchBarClicked()
        {

        }

        /// <summary>
        /// Returns true for every item, so even items other than the create-group label are
        /// reported as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_CreateGroupLabel)
            {
                ViewModel?.CreateNewGroupCommand.Execute();
            }

            return true;
        }

        /// <summary>
        /// Only the room id is passed on to open the conversation.
        /// </summary>
        public async void OnDialogClicked(ChatShareDialogItemViewModel room)
        {
            await ViewModel.ShowMessagesCommand.ExecuteAsync(room.Id);
        }
    }
}
