/*
 * Shows a reconnect dialog for SocialNetworkReconnectViewModel with OK and Cancel buttons, a
 * title, a message and an animation image, all colored from ThemeService. Styling runs inside
 * OnCreateView on the freshly inflated _view, before the view is returned. OnResume then sizes the
 * window to full width and content height.
 */
using System;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.SocialNetworks;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.SocialNetworkReconnectFragment")]
    [Preserve(AllMembers = true)]
    public class SocialNetworkReconnectFragment : MvxDialogFragment<SocialNetworkReconnectViewModel>
    {
        /// <summary>
        /// Holds the inflated layout from OnCreateView onward.
        /// </summary>
        private Android.Views.View _view;

        public SocialNetworkReconnectFragment()
        {
        }

        protected SocialNetworkReconnectFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            _view = this.BindingInflate(Resource.Layout.fragment_customdialog, null);
            // A transparent window background hides the default dialog frame so the themed layout
            // shows alone.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            // Runs before the view is returned, while the fragment's View property is still unset,
            // which is why SetCustomColors reads _view.
            SetCustomColors();

            return _view;
        }

        private void SetCustomColors()
        {
            ThemeHelper.FormatDialog(_view.FindViewById<LinearLayout>(Resource.Id.MainLayout));
            ThemeHelper.FormatDialogButtonOk(_view.FindViewById<Button>(Resource.Id.Ok));
            ThemeHelper.FormatDialogButtonCancel(_view.FindViewById<Button>(Resource.Id.Cancel));

            // The pattern match recolors the button shape only when its background is a
            // GradientDrawable; any other drawable keeps its own color.
            if (_view.FindViewById<ImageView>(Resource.Id.OkImageBackground).Background is GradientDrawable okBtnBackgroundShape)
            {
                okBtnBackgroundShape.SetColor(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
            }

            if (_view.FindViewById<ImageView>(Resource.Id.CancelImageBackground).Background is GradientDrawable cancelBtnBackgroundShape)
            {
                cancelBtnBackgroundShape.SetColor(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
            }

            ThemeHelper.FormatDialogTitle(_view.FindViewById<TextView>(Resource.Id.Title));
            ThemeHelper.FormatDialogText(_view.FindViewById<TextView>(Resource.Id.Message), Android.Graphics.TypefaceStyle.Normal, 15f);

            // A color filter tints the animation image with the theme's button color.
            _view.FindViewById<ImageView>(Resource.Id.AnimationView).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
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
    }
}
