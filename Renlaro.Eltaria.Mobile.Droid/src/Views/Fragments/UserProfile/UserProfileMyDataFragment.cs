/*
 * Shows the linked-account section of the user profile as a pager page of the root activity.
 * OnCreateView inflates the bound layout. OnViewCreated applies theme fonts and colours to the
 * social-login texts, the privacy link and the OK buttons, tints the progress bar, and loads the
 * edit and Google icons with Glide before tinting them. Whenever the page is selected, or started
 * while already selected, it becomes the root activity's current fragment and rebuilds the toolbar
 * with the profile save button hidden.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Presentation;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.User;
using Android.Views.InputMethods;
using Android.Content.Res;
using Android.App;
using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile
{
    [MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), 2131231435, true, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    public class UserProfileMyDataFragment : MvxFragment<UserProfileMyDataViewModel>, IViewPagerFragment, IBackPressedAwareFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);
            // Inflated with a null root, through the binding inflater, so the layout's bindings
            // resolve against this fragment's view model.
            return this.BindingInflate(Resource.Layout.UserProfileMyData, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view nothing can be looked up, so styling is skipped entirely.
            if (view == null)
            {
                return;
            }

            var progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBarAttach);
            // The converted theme colour is cast to int because SetTint takes a packed ARGB value.
            progressBar.IndeterminateDrawable.SetTint((int)ThemeService.Instance.ProgressBarColor.ToAndroidColor());

            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.tvLoggedWithFB), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.textView112), 17);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.tvFBNotLoggedIn), TypefaceStyle.Normal, 15);

            var textViewFBLogInOut = view.FindViewById<TextView>(Resource.Id.tvFBLogInOut);
            ThemeHelper.FormatViewText(textViewFBLogInOut, TypefaceStyle.Normal, 15);
            // The log-in/out and connected texts are first given the standard text format, then
            // recoloured with the alternate foreground colour, so the second call wins for colour.
            textViewFBLogInOut.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());

            var textViewFBConnected = view.FindViewById<TextView>(Resource.Id.tvFBConnected);
            ThemeHelper.FormatViewText(textViewFBConnected, TypefaceStyle.Normal, 15);
            textViewFBConnected.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());

            var fbLogInOutImage = view.FindViewById<ImageView>(Resource.Id.fbLogInOut);
            // Glide loads the drawable into the ImageView, and the colour filter then tints
            // whatever image it displays, so the icon follows the theme's button colour.
            Glide.With(fbLogInOutImage).Load(Resource.Drawable.ic_border_color_black_24dp).Into(fbLogInOutImage);
            fbLogInOutImage.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewLink(view.FindViewById<TextView>(Resource.Id.tvFBPrivacyLink));

            ThemeHelper.FormatButtonOk(view.FindViewById<TextView>(Resource.Id.tvOk));

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.google_unlink), 17);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.google_logged), TypefaceStyle.Normal, 15);

            var googleLogo = view.FindViewById<ImageView>(Resource.Id.loggedWithGoogle);

            Glide.With(googleLogo).Load(Resource.Drawable.google).Into(googleLogo);
            // The Google logo is tinted with the plain foreground colour, unlike the alternate
            // colour used on the login texts around it.
            googleLogo.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var googleAlreadyLogged = view.FindViewById<TextView>(Resource.Id.googleAlreadyLogged);
            var googleLoginButtonCard = view.FindViewById<TextView>(Resource.Id.googleLoginButtonCard);

            ThemeHelper.FormatViewText(googleAlreadyLogged, TypefaceStyle.Normal, 15);
            googleAlreadyLogged.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
            ThemeHelper.FormatViewText(googleLoginButtonCard, TypefaceStyle.Normal, 15);
            googleLoginButtonCard.SetTextColor(ThemeService.Instance.ViewsForegroundAlternateColor.ToAndroidColor());
            ThemeHelper.FormatButtonOk(view.FindViewById<TextView>(Resource.Id.google_ok));
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Unlike the account page, the save button is always hidden here. The page is made the
        /// activity's current fragment only when it is attached.
        /// </summary>
        public void OnSelected()
        {
            this.IsSelected = true;
            if (this.Activity != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowUserProfileSaveButton(false)
                    .Build();

                ((RootActivity)this.Activity).CurrentFragment = this;
                ((RootActivity)this.Activity).FormatEltariaMenu(actionBar);
            }
        }

        public void OnDeselected()
        {
            this.IsSelected = false;
        }

        public override void OnStart()
        {
            base.OnStart();
            // A page that is started but not selected leaves the toolbar alone; only the selected
            // page rebuilds it, as OnSelected does.
            if (this.Activity == null ||
                this.IsSelected == false)
                return;

            var actionBar = new EltariaActionBarBuilder()
                .ShowUserProfileSaveButton(false)
                .Build();

            ((RootActivity)this.Activity).CurrentFragment = this;
            ((RootActivity)this.Activity).FormatEltariaMenu(actionBar);
        }

        /// <summary>
        /// Returns false for every press; this page adds no back handling of its own.
        /// </summary>
        public bool OnBackPressed()
        {
            return false;
        }
    }
}
