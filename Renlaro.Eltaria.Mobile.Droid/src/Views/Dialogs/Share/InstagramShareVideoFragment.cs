/*
 * Shows a progress dialog for InstagramShareVideoViewModel and reacts to download broadcasts and
 * two messenger messages. A DownloadManager completion receiver lives from OnCreate to OnDestroy.
 * The messenger subscriptions live from OnCreateView to OnDestroyView, so each resource is
 * released in the counterpart of the callback that created it. One message makes the dialog no
 * longer cancelable, and the other runs the view model's CancelCommand.
 */
using System;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.BroadcastReceivers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.ViewModels.Share;
using CloseInstagramShareVideoMessage = Eltaria.Mobile.Core.Messenging.Share.CloseInstagramShareVideoMessage;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Share
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.Share.InstagramShareVideoFragment")]
    [Preserve(AllMembers = true)]
    public class InstagramShareVideoFragment : MvxDialogFragment<InstagramShareVideoViewModel>
    {
        private Android.Views.View _view;
        /// <summary>
        /// Both tokens are passed by ref to SubscribeOnMainThread and to Unsubscribe.
        /// </summary>
        private MvxSubscriptionToken _notCancelableToken;
        private MvxSubscriptionToken _closeShareToken;
        /// <summary>
        /// Registered in OnCreate and unregistered in OnDestroy.
        /// </summary>
        private DownloadCompleteReceiver _downloadCompleteReceiver;

        public InstagramShareVideoFragment()
        {
        }

        protected InstagramShareVideoFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _downloadCompleteReceiver = new DownloadCompleteReceiver();
            // Receives the DownloadManager download-complete broadcast for the whole fragment
            // lifetime, not only while the dialog is visible.
            Context.RegisterReceiver(_downloadCompleteReceiver, new Android.Content.IntentFilter(Android.App.DownloadManager.ActionDownloadComplete));
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Handlers run on the main thread, so they can change Cancelable and run commands that
            // touch the UI.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<InstagramDownloadingNotCancelableMessage>(ref _notCancelableToken, OnNotCancelableMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<CloseInstagramShareVideoMessage>(ref _closeShareToken, OnCloseMessageReceived);

            AppLogger.Instance.TrackView(this);

            _view = this.BindingInflate(Resource.Layout.fragment_instagram_share_video, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return _view;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        void OnNotCancelableMessageReceived(InstagramDownloadingNotCancelableMessage message)
        {
            // Once this is set, back and outside taps no longer dismiss the dialog, and no code in
            // this class sets it back to true.
            Cancelable = false;
        }

        void OnCloseMessageReceived(CloseInstagramShareVideoMessage message)
        {
            // The null-conditional call means a message that arrives with no view model does
            // nothing.
            ViewModel?.CancelCommand.Execute();
        }

        public override void OnDestroy()
        {
            _view.Dispose();
            _view = null;
            // Pairs with RegisterReceiver in OnCreate.
            Context.UnregisterReceiver(_downloadCompleteReceiver);

            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            // Pairs with the subscriptions made in OnCreateView, so a recreated view does not
            // leave an extra subscription behind.
            EltariaMvxMessenger.Instance.Unsubscribe<InstagramDownloadingNotCancelableMessage>(ref _notCancelableToken);
            EltariaMvxMessenger.Instance.Unsubscribe<CloseInstagramShareVideoMessage>(ref _closeShareToken);

            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();

            // The params are assigned back after editing so the window applies the full width and
            // content height.
            var param = Dialog.Window.Attributes;
            param.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
            param.Height = Android.Views.ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = param;
        }

        void InitLayout()
        {
            ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.MainLayout));
            // Tints the indeterminate spinner with the theme's button color.
            View.FindViewById<ProgressBar>(Resource.Id.Progress).IndeterminateDrawable.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.Title));
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.Message), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.InstructionsText), Android.Graphics.TypefaceStyle.Normal, 15f);

            ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.Ok));
            ThemeHelper.FormatDialogButtonCancel(View.FindViewById<TextView>(Resource.Id.Cancel));
        }
    }
}
