/*
 * Shows the audio player's playlist as a full-screen dialog with two parts. Playlist section 0 is
 * shown as the current item in one list, and section 1 is shown as the upcoming items in a list
 * the user can reorder and swipe to delete. OnCreateView inflates and binds the layout, then
 * BindCurrentItem and BindItemList fill the two lists from ViewModel.Playlist. Drag and swipe
 * events from the touch adapter go to the audio service or to the view model's delete command.
 * After a delete, a snackbar action routed to this view's OnClick undoes the last removal.
 * SetPlaylistVisibility runs after each change to hide the upcoming title and separator when
 * nothing is queued, and the bottom navigation flag read at creation is written back in OnDestroy.
 */
using System;
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Controls.Audio;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Color = Android.Graphics.Color;
using DividerItemDecoration = AndroidX.RecyclerView.Widget.DividerItemDecoration;
using Resource = Renlaro.Eltaria.Mobile.Droid.Resource;
using View = Android.Views.View;
using RecyclerViewHelper = Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// Cancelable = true lets the dialog be dismissed by cancel actions such as the back button;
    /// Register gives the class a fixed Java name for the Android runtime.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.controls.audio.AudioPlayerPlaylistView")]
    internal class AudioPlayerPlaylistView : MvxDialogFragment<GlobalPlayerPlaylistViewModel>,
        RecyclerViewHelper.IOnStartDragListener, View.IOnClickListener
    {
        /// <summary>
        /// Root activity's bottom navigation flag as it was when the dialog opened; OnDestroy
        /// writes it back.
        /// </summary>
        private bool _shouldShowBottomNav;

        private TextView _currentItemCategoryTitle;
        private TextView _incomingItemCategoryTitle;
        private MvxRecyclerView _currentItem;
        private MvxRecyclerView _itemsList;
        /// <summary>
        /// Created only when a second playlist section exists; OnStartDrag uses it to begin manual
        /// drags.
        /// </summary>
        private ItemTouchHelper _itemTouchHelper;
        private View _itemsSeparator;

        public AudioPlayerPlaylistView()
        {
        }

        /// <summary>
        /// JNI constructor the Android runtime uses to wrap an existing Java instance.
        /// </summary>
        protected AudioPlayerPlaylistView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate inflates through MvvmCross so the layout's bindings resolve against
            // ViewModel.
            var view = this.BindingInflate(Resource.Layout.AudioPlayerPlaylistView, container);
            // A transparent decor background removes the default dialog frame, so only the layout
            // itself is drawn.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            // Assumes the host is RootActivity; the cast throws otherwise.
            _shouldShowBottomNav = ((RootActivity) Activity).ViewModel.IsBottomNavigationVisible;
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.DialogAnimation;

            // Tapping the full-screen background frame closes the dialog.
            view.FindViewById<FrameLayout>(Resource.Id.playlist_background).Click += DismissViewOnClick;
            _currentItemCategoryTitle = view.FindViewById<TextView>(Resource.Id.txtCurrentItemCategoryTitle);
            _currentItem = view.FindViewById<MvxRecyclerView>(Resource.Id.currentItem);
            // Must run after the title and list lookups above, because BindCurrentItem writes to
            // those fields.
            BindCurrentItem();

            _incomingItemCategoryTitle = view.FindViewById<TextView>(Resource.Id.txtItemsCategoryTitle);
            _itemsList = view.FindViewById<MvxRecyclerView>(Resource.Id.itemsList);
            _itemsSeparator = view.FindViewById<View>(Resource.Id.itemsSeparator);
            BindItemList();

            view.FindViewById<TextView>(Resource.Id.txtPlaylistTitle).Text = global::Eltaria.Mobile.EmbeddedResources.GlobalPlayer.TxtPlaylistTitle;
            
            return view;
        }

        private void DismissViewOnClick(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void BindCurrentItem()
        {
            if (ViewModel != null)
            {
                // On a null Playlist the null-conditional yields null and the comparison is false,
                // so a null or empty playlist leaves the list unbound.
                if (ViewModel.Playlist?.Count > 0)
                {
                    var currentItemSection = ViewModel.Playlist[0];
                    _currentItem.ItemsSource = currentItemSection.Items;
                    var dividerItemDecoration = new DividerItemDecoration(_currentItem.Context, DividerItemDecoration.Vertical);
                    dividerItemDecoration.Drawable = Resources.GetDrawable(Resource.Drawable.recyclerview_separator);
                    _currentItem.AddItemDecoration(dividerItemDecoration);
                    _currentItemCategoryTitle.Text = currentItemSection.SectionTitle;
                }
            }
        }

        private void BindItemList()
        {
            if (ViewModel != null)
            {
                // Needs at least two sections; with Count 1 nothing below runs and only
                // SetPlaylistVisibility hides the upcoming title and separator.
                if (ViewModel.Playlist?.Count > 1)
                {
                    var itemsListSection = ViewModel.Playlist[1];
                    _itemsList.ItemsSource = itemsListSection.Items;
                    var dividerItemDecoration = new DividerItemDecoration(_currentItem.Context, DividerItemDecoration.Vertical);
                    dividerItemDecoration.Drawable = Resources.GetDrawable(Resource.Drawable.recyclerview_separator);
                    _itemsList.AddItemDecoration(dividerItemDecoration);
                    _incomingItemCategoryTitle.Text = itemsListSection.SectionTitle;
                    // Shown here unconditionally; SetPlaylistVisibility at the end of the method
                    // decides again from the item count.
                    _incomingItemCategoryTitle.Visibility = ViewStates.Visible;
                    _itemsSeparator.Visibility = ViewStates.Visible;

                    // The touch-aware adapter receives this view, which implements
                    // IOnStartDragListener, together with the binding context, and it replaces the
                    // list's adapter.
                    var callback = new RecyclerViewHelper.ItemTouchHelperAdapter(this, BindingContext as IMvxAndroidBindingContext, Resource.Id.itemBackground);
                    _itemsList.HasFixedSize = true;
                    _itemsList.Adapter = callback;

                    var playlistCallback = new RecyclerViewHelper.SimpleItemTouchHelperCallback(callback, true);
                    // During a swipe, the bin icon is drawn over a red background.
                    playlistCallback.SetSwipeDrawable(Context.GetDrawable(Resource.Drawable.ic_bin), new ColorDrawable(Color.Red));

                    _itemTouchHelper = new ItemTouchHelper(playlistCallback);
                    // Attaching connects drag and swipe gestures to the upcoming list.
                    _itemTouchHelper.AttachToRecyclerView(_itemsList);

                    callback.ItemMove += ItemTouchAdapterOnItemMove;
                    callback.ItemDelete += ItemTouchAdapterOnItemDelete;
                }
            }

            // Runs whether or not the list was bound, so the title and separator always match the
            // data; for example, two sections whose second has no items end up hidden.
            SetPlaylistVisibility();
        }

        private void SetPlaylistVisibility()
        {
            if (ViewModel != null)
            {
                // Visible only when section 1 exists and holds at least one item; a null section
                // or null Items also counts as empty.
                if ((ViewModel.Playlist?.Count > 1) && (ViewModel.Playlist[1]?.Items?.Count > 0))
                {
                    _incomingItemCategoryTitle.Visibility = ViewStates.Visible;
                    _itemsSeparator.Visibility = ViewStates.Visible;
                }
                else
                {
                    _incomingItemCategoryTitle.Visibility = ViewStates.Gone;
                    _itemsSeparator.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _incomingItemCategoryTitle.Visibility = ViewStates.Gone;
                _itemsSeparator.Visibility = ViewStates.Gone;
            }
        }

        private void ItemTouchAdapterOnItemDelete(object sender, RecyclerViewHelper.ItemTouchHelperAdapter.ItemDeleteEventArgs e)
        {
            if (ViewModel.Playlist?.Count > 1)
            {
                // Ignores out-of-range positions: with 3 items, position 3 fails the check; if
                // Items is null the comparison is false and nothing happens.
                if (e.Position < ViewModel.Playlist[1]?.Items?.Count)
                {
                    ViewModel.DeleteItemCommand.Execute(ViewModel.Playlist[1].Items[e.Position]);
                    // Reassigns ItemsSource from the view model so the list reflects the deletion.
                    _itemsList.Adapter.ItemsSource = ViewModel.Playlist[1].Items;
                    SetPlaylistVisibility();

                    var message = new MvxMsgToast(this, ToastMessageType.Info, ToastDestination.AlwaysShow, MvxMsgToast.ToastLength.Long, global::Eltaria.Mobile.EmbeddedResources.GlobalPlayer.TxtDeleteFromPlaylist);
                    // This view is passed as the snackbar action's click listener, so tapping the
                    // action lands in OnClick and undoes the removal.
                    var snackBarAction = new SnackbarAction(global::Eltaria.Mobile.EmbeddedResources.GlobalPlayer.TxtCancelDeleteFromPlaylist, this);
                    EltariaTools.Instance.SnackbarNotifierService.DisplaySnackbar(Context, message, View, snackBarAction);
                }
            }
        }

        private void ItemTouchAdapterOnItemMove(object sender, RecyclerViewHelper.ItemTouchHelperAdapter.ItemMoveEventArgs e)
        {
            // The audio service reorders first, then the adapter is told about the move so the
            // rows animate to the same order.
            AudioService.Instance.ChangeFilePosition(e.FromPosition, e.ToPosition);
            ((RecyclerViewHelper.ItemTouchHelperAdapter) _itemsList.Adapter).NotifyItemMoved(e.FromPosition, e.ToPosition);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The window exists by OnStart; both sizes are set to MatchParent so the dialog covers
            // the screen.
            var fragmentDialog = Dialog.Window.Attributes;
            fragmentDialog.Width = ViewGroup.LayoutParams.MatchParent;
            fragmentDialog.Height = ViewGroup.LayoutParams.MatchParent;

            // Reassigning Attributes applies the changed width and height to the window.
            Dialog.Window.Attributes = fragmentDialog;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Paired with the removal in OnDestroy.
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.PropertyChanged -= OnPropertyChanged;

            ((RootActivity) Activity).ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
        }

        /// <summary>
        /// Called by the adapter to begin a drag from a row's handle rather than from a long press.
        /// </summary>
        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            _itemTouchHelper.StartDrag(viewHolder);
        }

        /// <summary>
        /// The snackbar action is the only click source this view registers as listener for, so
        /// every click here undoes a delete.
        /// </summary>
        public void OnClick(View v)
        {
            UndoDelete();
        }

        void UndoDelete()
        {
            // The service restores the last removed entry; the list is then rebound from section 1
            // and visibility rechecked.
            AudioService.Instance.UndoRemoveLastFromPlaylist();
            _itemsList.Adapter.ItemsSource = ViewModel.Playlist[1].Items;
            SetPlaylistVisibility();
        }
    }
}
