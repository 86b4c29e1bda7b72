/*
 * Shows the user publishing next steps view model as a cancelable, full-width MvvmCross dialog on
 * a transparent window. Once the view exists, it themes the spot layout and styles its title and
 * message as normal-weight dialog text.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Widget;
using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.UserPublishingNextStepsDialogFragment")]
    public class UserPublishingNextStepsDialogFragment :
            MvxDialogFragment<UserPublishingNextStepsViewModel>
    {
        /// <summary>
        /// The parameterless constructor is for Android recreation; the IntPtr overload is for
        /// wrapping an existing Java instance.
        /// </summary>
        public UserPublishingNextStepsDialogFragment() { }
        protected UserPublishingNextStepsDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_dialog_user_publishing_next_steps, null);
            // A transparent window background means only the layout's own background shows.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Width matches the parent and height wraps the content, applied by assigning
            // Attributes back.
            var layoutParams = this.Dialog.Window.Attributes;

            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;

            Dialog.Window.Attributes = layoutParams;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to format, so theming is skipped.
            if (view == null)
            {
                return;
            }

            this.View.FindViewById<LinearLayout>(Resource.Id.fragment_dialog_user_publishing_next_steps_spot_layout).FormatDialog();
            this.View.FindViewById<TextView>(Resource.Id.fragment_dialog_user_publishing_next_steps_spot_layout_title).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.fragment_dialog_user_publishing_next_steps_spot_layout_message).FormatDialogText(TypefaceStyle.Normal);
        }
    }
}
