/*
 * Shows the chat share-link screen as a list in which the user picks people or rooms to send a
 * link to, and forwards each row action to commands on ChatShareLinkViewModel. The RecyclerView is
 * configured only once the view model reports HasLoaded: either in OnViewCreated, when loading
 * finished before the view existed, or later from the PropertyChanged handler, when a view already
 * exists. A scroll-to-top message scrolls the list back to its first row. The action bar gets a
 * back arrow, the share-link title and a create-group entry that follows the private-chat setting.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, global::Android.Resource.Animation.FadeIn, global::Android.Resource.Animation.FadeOut, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatShareLinkFragment")]
    public class ChatShareLinkFragment : FragmentBase<ChatShareLinkViewModel>, IChatShareLinkClickListener
    {
        /// <summary>
        /// Token for the ScrollToTopMessage subscription made in OnViewCreated; it is passed by ref
        /// so the messenger can store it here.
        /// </summary>
        private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _scrollToTopToken;
        
        /// <summary>
        /// Set in OnViewCreated and cleared in OnDestroyView, so it is null whenever no view
        /// exists; the property handler and the scroll handler test for that.
        /// </summary>
        private RecyclerView _recyclerView;

        protected override int FragmentId => Resource.Layout.fragment_chat_share_link;

        protected override int SelectedMenuEntryId => "MenuEntryChat".GetMenuEntryViewId();

        /// <summary>
        /// The handler stays attached until OnDestroy, so a HasLoaded change may arrive while no
        /// view exists; the handler then leaves configuration to OnViewCreated.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Runs on every property change but acts only when HasLoaded has become true and a view
        /// already exists; it applies the same list setup as OnViewCreated.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.HasLoaded) && ViewModel.HasLoaded && _recyclerView != null)
            {
                ChatShareLinkRecyclerViewAdapter adapter = new ChatShareLinkRecyclerViewAdapter(ViewModel, this);
                _recyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                // Spacing is 6 dp converted to pixels and truncated to int: density 2.0 gives 12
                // px, and density 2.625 gives 15.75, stored as 15 px.
                _recyclerView.AddItemDecoration(new ChatShareItemDecoration((int) (6 * Context.Resources.DisplayMetrics.Density), (int) (6 * Context.Resources.DisplayMetrics.Density)));
                // Each time the scroll listener asks for more, the next page of members is
                // requested through LoadNextMembersCommand.
                _recyclerView.AddOnScrollListener(new ChatShareLinkLoadMoreListener(() => { ViewModel.LoadNextMembersCommand.Execute(); }));
                _recyclerView.SetAdapter(adapter);
                // Setting the item animator to null drops default animations, so row changes are
                // drawn at once.
                _recyclerView.SetItemAnimator(null);
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            // Without a view nothing is subscribed or tracked, and the list stays unconfigured.
            if (view == null)
            {
                return;
            }
            
            // The subscription is made only after the view exists, so a received message finds
            // _recyclerView set.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollToTopMessage>(ref _scrollToTopToken, ScrollToTopMessageReceived);
            AppLogger.Instance.TrackView(this);
            
            _recyclerView = View.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            
            // Handles the case where loading finished before the view was created; otherwise the
            // PropertyChanged handler configures the list once HasLoaded changes.
            if (ViewModel != null && ViewModel.HasLoaded)
            {
                ChatShareLinkRecyclerViewAdapter adapter = new ChatShareLinkRecyclerViewAdapter(ViewModel, this);
                _recyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
                _recyclerView.AddItemDecoration(new ChatShareItemDecoration((int) (6 * Context.Resources.DisplayMetrics.Density), (int) (6 * Context.Resources.DisplayMetrics.Density)));
                _recyclerView.AddOnScrollListener(new ChatShareLinkLoadMoreListener(() => { ViewModel.LoadNextMembersCommand.Execute(); }));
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
            
            // Posting with zero delay defers the scroll to the view's message queue, after work
            // already queued there, instead of running it inside the message callback.
            _recyclerView.PostDelayed(() => { _recyclerView.SmoothScrollToPosition(0); }, 0);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // The adapter is told about the view's destruction before it is detached; then the
            // RecyclerView wrapper is disposed and the field is cleared.
            if (_recyclerView.GetAdapter() is ChatShareLinkRecyclerViewAdapter adapter)
            {
                adapter.OnDestroyView();
            }
            
            _recyclerView.SetAdapter(null);
            _recyclerView.Dispose();
            _recyclerView = null;
        }
        
        public override void OnStart()
        {
            base.OnStart();
            
            // Rebuilds the action bar on each start; the create-group label is shown only when
            // private chat is enabled in the current company parameters.
            EltariaActionBar customAb = new EltariaActionBarBuilder()
                                         .ShowCreateGroupLabel(EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled)
                                         .Build();
            ((Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity)Activity).FormatEltariaMenu(customAb);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removed in OnDestroy rather than OnDestroyView, which pairs it with the single
            // subscription made in OnViewModelSet.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity)Activity).SetBackArrow();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity)Activity).SetSupportActionBarTitle(ChatStrings.TxtChatShareLinkTitle);
        }

        /// <summary>
        /// Builds the same action bar as OnStart, for callers that need the menu formatted again.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            EltariaActionBar customAb = new EltariaActionBarBuilder()
                                         .ShowCreateGroupLabel(EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled)
                                         .Build();
            ((Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity)Activity).FormatEltariaMenu(customAb);
        }

        /// <summary>
        /// The send runs through SendLinkToUserCommand; as an async void handler it returns to the
        /// view holder at the first await.
        /// </summary>
        public async void OnUserSendButtonClicked(ChatShareUserItemViewModel user)
        {
            await ViewModel.SendLinkToUserCommand.ExecuteAsync(user);
        }

        public async void OnDialogSendButtonClicked(ChatShareDialogItemViewModel room)
        {
            await ViewModel.SendLinkToRoomCommand.ExecuteAsync(room);
        }

        public async void OnUserImageClicked(Guid userId)
        {
            await ViewModel.ShowUserProfileCommand.ExecuteAsync(userId);
        }

        public void OnSearchBarClicked()
        {
            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_CreateGroupLabel)
            {
                ViewModel?.CreateNewGroupCommand.Execute();
            }
            
            // Returns true for every item, so each menu selection is reported as handled, not only
            // the create-group entry.
            return true;
        }

        public async void OnDialogClicked(ChatShareDialogItemViewModel room)
        {
            // Opens the messages of the tapped room by passing its Id to ShowMessagesCommand.
            await ViewModel.ShowMessagesCommand.ExecuteAsync(room.Id);
        }
    }
}
