/*
 * A cancelable dialog that shows a notice built from an inflated, bound layout and, while its view
 * exists, answers a messenger message by opening the app's store page. OnCreateView inflates and
 * binds the layout and clears the window background. OnViewCreated styles the root, the text and
 * both buttons, then subscribes. OnDestroyView unsubscribes with the same token. OnResume widens
 * the window to the screen width each time the dialog resumes.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using System;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.Widget;
using Android.OS;
using Android.Content;
using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.notifications.NotSupportedNotificationDetailFragment")]
    public class NotSupportedNotificationDetailFragment : MvxDialogFragment<NotSupportedNotificationDetailViewModel>
    {
        private MvxSubscriptionToken _showUpdatePageToken;

        private View _view;
        
        public NotSupportedNotificationDetailFragment()
        {
        }

        protected NotSupportedNotificationDetailFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflating through the binding context ties the layout's bindings to this fragment's
            // view model; the view is kept in _view and returned as the fragment's root.
            _view = this.BindingInflate(Resource.Layout.item_notification_not_supported_detail, null);
            
            // The window's own background is made transparent, so only the inflated layout draws
            // the visible dialog box.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {           
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            // View is the root returned by OnCreateView, so these lookups search the bound layout.
            View.FindViewById<ConstraintLayout>(Resource.Id.rootLayoutDetail).FormatDialog();
            View.FindViewById<TextView>(Resource.Id.text).FormatDialogText(TypefaceStyle.Normal, 15f);
            View.FindViewById<TextView>(Resource.Id.cancel).FormatDialogButtonCancel();
            View.FindViewById<TextView>(Resource.Id.ok).FormatDialogButtonOk();
                        
            // The token is stored in the field by reference, and OnDestroyView needs it to remove
            // this subscription.
            EltariaMvxMessenger.Instance.Subscribe<ShowUpdatePageMessage>(ref _showUpdatePageToken, ShowUpdatePageMessageReceived);
        }

        private void ShowUpdatePageMessageReceived(ShowUpdatePageMessage message)
        {
            try
            {
                // The market: scheme targets an installed store app; if no activity can handle it,
                // StartActivity throws and the web listing below is opened instead.
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Context.PackageName)));
            }
            catch (System.Exception)
            {
                StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + Context.PackageName)));
            }
        }

        public override void OnDestroyView()
        {
            // Unsubscribing before the base teardown stops store launches once the view is gone.
            EltariaMvxMessenger.Instance.Unsubscribe<ShowUpdatePageMessage>(ref _showUpdatePageToken);
            
            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();

            // The attributes are read, changed and assigned back, because the window applies new
            // layout values only when Attributes is set.
            var layoutParams = Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }
    }
}
