/*
 * Shows a moderation alert dialog that cannot be dismissed by back press or outside touch. Its
 * labels come from the Moderation resource strings, and its body is the view model's
 * CommentResultText rendered as markdown. OnCreateView inflates the bound layout into _view.
 * OnViewCreated themes the rounded card, labels, close icon and OK button, OnResume stretches the
 * window to full width, and OnDestroyView tears down the markdown views it finds through _view.
 * OnDestroyView therefore relies on OnCreateView having run first.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

using Android.Graphics.Drawables;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Moderation;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ModerationAlertFragment")]
    public class ModerationAlertFragment : MvxDialogFragment<ModerationAlertViewModel>
    {
        /// <summary>
        /// Root returned by OnCreateView, which is the same object the fragment's View property
        /// later returns; OnDestroyView reads it again to find the markdown views.
        /// </summary>
        private View _view;

        public ModerationAlertFragment()
        {
        }

        /// <summary>
        /// Used by the Xamarin runtime when it wraps an existing Java instance, so this signature
        /// has to stay as it is.
        /// </summary>
        protected ModerationAlertFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Set after base.OnCreate, so back presses and outside touches do not close this
            // dialog even though the presentation attribute asks for a cancelable one.
            this.Cancelable = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            // Inflated with no parent, so no container layout params apply; the window's width and
            // height are set in OnResume instead.
            _view = this.BindingInflate(Resource.Layout.fragment_moderationalert, null);
            // Clears the window's own background so that only the rounded card drawn in
            // OnViewCreated shows, with its corners visible.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return _view;
        }

        public override void OnDestroyView()
        {
            // Each markdown view is unfocused, destroyed and disposed before base.OnDestroyView
            // runs, while _view still holds them.
            var alertError = _view.FindViewById<BindableMarkdownView>(Resource.Id.alert_error_label);
            alertError.ClearFocus();
            alertError.Destroy();
            alertError.Dispose();

            var shareLabel = _view.FindViewById<BindableMarkdownView>(Resource.Id.description_label);
            shareLabel.ClearFocus();
            shareLabel.Destroy();
            shareLabel.Dispose();

            var titleLabel = _view.FindViewById<BindableMarkdownView>(Resource.Id.post_title);
            titleLabel.ClearFocus();
            titleLabel.Destroy();
            titleLabel.Dispose();

            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Customize dialog
            var window = Dialog.Window.Attributes;
            window.Width = ViewGroup.LayoutParams.MatchParent;
            window.Height = ViewGroup.LayoutParams.WrapContent;
            // Assigning the attributes back is what makes the window apply the new full width and
            // content-sized height; changing the fetched object alone does not resize it.
            Dialog.Window.Attributes = window;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            var dialog = View.FindViewById<ConstraintLayout>(Resource.Id.image_dialog);

            var dialogShape = new GradientDrawable();
            // A 50-pixel radius on every corner, filled with the theme's views background colour,
            // gives the card outline that the transparent decor view exposes.
            dialogShape.SetCornerRadius(50f);
            dialogShape.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            dialog.SetBackgroundDrawable(dialogShape);

            var alertError = View.FindViewById<TextView>(Resource.Id.alert_error_title);
            ThemeHelper.FormatViewTitle(alertError);
            alertError.Text = Moderation.TxtBadTerms;

            var shareLabel = View.FindViewById<TextView>(Resource.Id.share_label);
            ThemeHelper.FormatViewTitle(shareLabel);
            shareLabel.Text = Moderation.TxtShareLabel;

            var titleLabel = View.FindViewById<TextView>(Resource.Id.title_label);
            ThemeHelper.FormatViewTitle(titleLabel);
            titleLabel.Text = Moderation.TxtTitleLabel;
            
            var descriptionLabel = View.FindViewById<TextView>(Resource.Id.description_label_label);
            ThemeHelper.FormatViewTitle(descriptionLabel);
            descriptionLabel.Text = Moderation.TxtDescriptionLabel;

            var closeIcon = View.FindViewById<ImageView>(Resource.Id.close_icon);
            closeIcon.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var okButton = View.FindViewById<TextView>(Resource.Id.ok_button);
            ThemeHelper.FormatButtonOk(okButton);
            okButton.Text = global::Eltaria.Mobile.EmbeddedResources.Strings.Miscellaneous.TxtOkLabel;
                        
            var alertErrorMarkdown = _view.FindViewById<BindableMarkdownView>(Resource.Id.alert_error_label);
            var titleMarkdown = _view.FindViewById<BindableMarkdownView>(Resource.Id.description_label);
            var descriptionMarkdown = _view.FindViewById<BindableMarkdownView>(Resource.Id.post_description);

            // Trim('@') strips '@' only from both ends and keeps any inner one, so "@@bad words@"
            // becomes "bad words".
            descriptionMarkdown.Markdown = ViewModel.CommentResultText.Trim('@');
        }
    }
}
