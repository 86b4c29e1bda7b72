/*
 * Shows a full-width dialog for picking channels, bound to SelectChannelsViewModel through the
 * inflated layout. OnCreateView inflates into _view and clears the window background, and OnResume
 * sizes the window. OnViewCreated calls InitLayout, which only applies theme styles to the
 * container, the title and the two buttons.
 */
using System;

using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;

using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;

using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Color = Android.Graphics.Color;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.SelectChannelsFragment")]
    public class SelectChannelsFragment : MvxDialogFragment<SelectChannelsViewModel>
    {
        private View _view;

        public SelectChannelsFragment()
        {
        }

        protected SelectChannelsFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            _view = this.BindingInflate(Resource.Layout.fragment_selectchannels, null);

            var colorDrawable = new ColorDrawable(new Color(ContextCompat.GetColor(Context, Android.Resource.Color.Transparent)));
            // Clearing the decor view background leaves the themed container as the only visible
            // dialog surface.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Customize dialog
            var window = Dialog.Window.Attributes;
            window.Width = ViewGroup.LayoutParams.MatchParent;
            window.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = window;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            // Runs only when a view exists, because InitLayout looks up its children.
            InitLayout();
        }

        private void InitLayout()
        {
            // The container is found through View and the rest through _view; both refer to the
            // layout returned by OnCreateView.
            ThemeHelper.FormatDialog(View.FindViewById<ConstraintLayout>(Resource.Id.select_channels_container));
            ThemeHelper.FormatDialogTitle(_view.FindViewById<TextView>(Resource.Id.title));
            ThemeHelper.FormatDialogButtonCancel(_view.FindViewById<TextView>(Resource.Id.cancel_button));
            ThemeHelper.FormatDialogButtonOk(_view.FindViewById<TextView>(Resource.Id.ok_button));
        }
    }
}
