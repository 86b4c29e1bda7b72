/*
 * Shows the link chooser view model as a cancelable, full-width MvvmCross dialog for entering a
 * URL. OnCreateView reports the view to AppLogger, then inflates and binds the layout on a
 * transparent window. OnViewCreated applies the theme to the title, its underline, the URL field,
 * the error text and the OK button. OnResume then sets the window size.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Widget;
using Android.Graphics;
using Google.Android.Material.TextField;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.LinkChooserDialogFragment")]
    public class LinkChooserDialogFragment :
            MvxDialogFragment<LinkChooserViewModel>
    {
        /// <summary>
        /// The parameterless constructor is for Android recreation; the IntPtr overload is for
        /// wrapping an existing Java instance.
        /// </summary>
        public LinkChooserDialogFragment() { }
        protected LinkChooserDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Tracking runs before inflation, on each view creation.
            AppLogger.Instance.TrackView(this);
            var view = this.BindingInflate(Resource.Layout.fragment_dialog_link_chooser, null);
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            this.View.FindViewById<LinearLayout>(Resource.Id.dialog_link_chooser_layout).FormatDialog();

            this.View.FindViewById<TextView>(Resource.Id.dialog_link_chooser_title).FormatDialogTitle();
            // The underline takes the theme's list separator colour.
            this.View.FindViewById<View>(Resource.Id.dialog_link_chooser_title_underline).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            var url = this.View.FindViewById<TextInputEditText>(Resource.Id.dialog_link_chooser_url);
            url.FormatDialogEditText();
            // Focus moves to the URL field so typing can start at once. The ?. skips the focus
            // request if the lookup returned null.
            url?.RequestFocus();

            this.View.FindViewById<TextView>(Resource.Id.dialog_link_chooser_error).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_link_chooser_ok).FormatDialogButtonOk();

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
    }
}
