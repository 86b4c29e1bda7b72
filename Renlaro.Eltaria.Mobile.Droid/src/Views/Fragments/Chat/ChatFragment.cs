/*
 * Shows the chat home screen inside the root activity's content container. It has a vertical room
 * list, filled by an adapter that applies per-layout view setup, a horizontal group list, a
 * floating button that starts room creation, and themed labels and progress bar. OnViewCreated
 * builds the view and subscribes to ScrollToTopMessage. OnResume attaches a load-more scroll
 * listener that runs LoadNextRoomsCommand, and OnStop detaches it. OnDestroyView releases the
 * message subscription and the button handler, pairing with the setup done when the view was
 * created. Back presses, the title and the left action bar button are handed to the host activity,
 * which is cast to RootActivity.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Common;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.EmbeddedResources;
using Bumptech.Glide;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.container_content, true,
        Resource.Animation.slide_in_left,
        Resource.Animation.slide_out_left,
        Resource.Animation.slide_in_right,
        Resource.Animation.slide_out_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatFragment")]
    public class ChatFragment : FragmentBase<ChatViewModel>
    {
        /// <summary>
        /// Filled by the messenger subscription through ref, and passed back by ref in
        /// OnDestroyView to end that same subscription.
        /// </summary>
        private MvxSubscriptionToken _scrollToTopToken;
        /// <summary>
        /// Kept so OnResume can remove the listener it added last time before adding a new one,
        /// which stops repeated resumes from stacking listeners.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;
        private MvxRecyclerView _recyclerView;
        private MvxRecyclerView _availableListGroupView;
        private FloatingActionButton _fab;

        protected override int SwipeRefreshId => Resource.Id.pull_to_refresh;

        protected override int FragmentId => Resource.Layout.fragment_chat;

        /// <summary>
        /// The highlighted drawer entry is looked up from the name of the chat menu id, not from
        /// its numeric value.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryChat).GetMenuEntryViewId();

        protected override bool ShouldLockDrawerMenu => false;

        protected override void SetSupportActionLeftButton() => ((RootActivity)Activity).SetBurgerMenu();

        /// <summary>
        /// Returns false when no activity is attached, so the press goes unclaimed; otherwise
        /// RootActivity handles it and the press counts as handled.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (Activity == null)
                return false;

            ((RootActivity)Activity).FirstLevelNavigationBackPressed();

            return true;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Everything below needs the view, so without one the fragment gets neither the
            // message subscription nor the list setup.
            if (view == null)
                return;

            // Handlers registered through SubscribeOnMainThread run on the UI thread, so
            // ScrollToTopMessageReceived can touch the list directly.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollToTopMessage>(ref _scrollToTopToken, ScrollToTopMessageReceived);

            _recyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.roomsRV);
            // The map from GetStaticBindingSet tells the adapter which fixed setup to run on rows
            // of each layout, alongside the normal MvvmCross bindings.
            _recyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());

            // Horizontal and not reversed, so group entries run left to right.
            var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            _availableListGroupView = View.FindViewById<MvxRecyclerView>(Resource.Id.availableListGroupRV);
            _availableListGroupView.SetLayoutManager(layoutManager);
            _availableListGroupView.AddItemDecoration(new ItemDecorator(-40));

            //FAB
            _fab = view.FindViewById<FloatingActionButton>(Resource.Id.fab_add);
            // Detached again in OnDestroyView; without that the destroyed view's button would keep
            // calling into this fragment.
            _fab.Click += FabOnClick;
            ThemeHelper.FormatFab(_fab);

            //Progress bar color
            var progressView = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            progressView.IndeterminateDrawable.SetTint(ThemeService.Instance.ProgressBarColor.ToAndroidColor());

            //Textviews
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.txtNoChatRooms), TypefaceStyle.Italic, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.txtGroupChats), TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.txtAssociations), TypefaceStyle.Bold, 15);
        }

        /// <summary>
        /// Builds the map from row layout id to view setup. It has a single entry, for
        /// row_chat_rooms: the createNewContainerImg image gets the plus icon through Glide and a
        /// tint in the theme's button colour. Rows with any other layout get no extra setup.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSet = new();

            var imageAndBadgeSet = new StaticBindingSet();
            imageAndBadgeSet
                .Bind<ImageView>(Resource.Id.createNewContainerImg)
                .Do(imageView =>
                {
                    Glide.With(imageView.Context).Load(Resource.Drawable.ic_round_plus).Into(imageView);

                    imageView.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                });
            // Dictionary.Add throws on a repeated key, so each layout id can be registered only
            // once.
            staticBindingSet.Add(Resource.Layout.row_chat_rooms, imageAndBadgeSet);

            return staticBindingSet;
        }

        public override void OnResume()
        {
            if (_scrollListener != null)
                _recyclerView?.RemoveOnScrollListener(_scrollListener);
            // The lambda reads ViewModel when the scroll triggers, not when the listener is
            // created, so it always uses the current view model.
            _scrollListener = new LoadMoreMembersOnScrollListener(() => ViewModel.LoadNextRoomsCommand.Execute());
            _recyclerView?.AddOnScrollListener(_scrollListener);

            // The listener is in place before base resume logic runs.
            base.OnResume();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Removal happens in OnStop, but the listener was added in OnResume, so a pause
            // without a stop leaves the old listener attached until the next resume removes it.
            _recyclerView?.RemoveOnScrollListener(_scrollListener);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            // Ends the subscription made in OnViewCreated so messages no longer reach a view that
            // is gone.
            EltariaMvxMessenger.Instance.Unsubscribe<ScrollToTopMessage>(ref _scrollToTopToken);
            // The handler is removed before the button is disposed and the field cleared; a new
            // view gets a new button in OnViewCreated.
            _fab.Click -= FabOnClick;
            _fab.Dispose();
            _fab = null;

            base.OnDestroyView();

        }

        protected override void SetSupportActionBarTitle() => ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryChat);

        /// <summary>
        /// Clicks that arrive before a view model is set are ignored.
        /// </summary>
        private void FabOnClick(object sender, EventArgs eventArgs)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.ShowCreateRoomCommand.Execute();
        }

        private void ScrollToTopMessageReceived(ScrollToTopMessage message)
        {
            if (_recyclerView == null)
            {
                return;
            }

            // Posting with a zero delay puts the scroll behind work already queued on the view's
            // message loop instead of scrolling at once; position 0 is the top of the list.
            _recyclerView.PostDelayed(() => { _recyclerView.SmoothScrollToPosition(0); }, 0);
        }
    }
}
