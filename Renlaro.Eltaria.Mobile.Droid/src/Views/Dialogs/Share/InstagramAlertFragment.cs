/*
 * Shows an alert dialog for InstagramAlertViewModel with a title, a message, instructions, an OK
 * button and the CbDontShowAgain check box, all styled by ThemeHelper. The inflated view is kept
 * in _view from OnCreateView until OnDestroy, where its wrapper is disposed. The window is set to
 * full width and content height on each resume.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Share;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Share
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.Share.InstagramAlertFragment")]
    [Preserve(AllMembers = true)]
    public class InstagramAlertFragment : MvxDialogFragment<InstagramAlertViewModel>
    {
        /// <summary>
        /// Holds the inflated layout so OnDestroy can dispose its managed wrapper.
        /// </summary>
        private Android.Views.View _view;

        public InstagramAlertFragment()
        {
        }

        protected InstagramAlertFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            _view = this.BindingInflate(Resource.Layout.fragment_instagram_alert, null);
            // A transparent window background hides the default dialog frame behind the themed
            // layout.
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
   
        public override void OnDestroy()
        {
            // Disposed and cleared before base.OnDestroy, so this fragment no longer holds the
            // Java view.
            _view.Dispose();
            _view = null;

            base.OnDestroy();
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
            // The root here is a ScrollView, so content taller than the window can scroll.
            ThemeHelper.FormatDialog(View.FindViewById<ScrollView>(Resource.Id.MainLayout));

            ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.Title));
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.Message), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.InstructionsText), Android.Graphics.TypefaceStyle.Normal, 15f);

            ThemeHelper.FormatDialogButtonOk(View.FindViewById<TextView>(Resource.Id.Ok));
            ThemeHelper.FormatDialogCheckBox(View.FindViewById<CheckBox>(Resource.Id.CbDontShowAgain));
        }
    }
}
