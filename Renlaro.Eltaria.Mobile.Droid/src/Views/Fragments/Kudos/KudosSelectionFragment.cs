/*
 * Shows a dialog listing kudos types from KudosSelectionViewModel. Tapping an item passes it to
 * the view model's select command and then dismisses the dialog. While the view is created, it
 * stores the host RootActivity's bottom navigation visibility, and on cancel it writes that value
 * back. OnStart sizes the window to its content over a transparent background. InitLayout, run
 * once the view exists, gives the rounded container a themed fill and a width just under the
 * screen width, styles the texts and wires the list's item click.
 */
using System;
using System.Windows.Input;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using Java.Lang;

using Microcharts;

using Microcharts.Droid;

using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Logging;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

using Eltaria.DataObject.Activity;
using Eltaria.DataObject.Kudos;
using Eltaria.Mobile.Common.Messages;
using Eltaria.Mobile.Core.Enum;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.Wallet;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Anim;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Images;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Components;
using Eltaria.Mobile.EmbeddedResources.Drawable;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Kudos
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.kudos.KudoSelectionFragment")]
    internal class KudosSelectionFragment : MvxDialogFragment<KudosSelectionViewModel>
    {
        /// <summary>
        /// Bottom navigation visibility read from the host when the view was created; OnCancel
        /// restores it so the host bar ends as it was before the dialog.
        /// </summary>
        private bool _shouldShowBottomNav;

        /// <summary>
        /// Builds a new MvxCommand on each read; InitLayout reads it once, so the list keeps a
        /// single instance.
        /// </summary>
        public ICommand OnItemClick
        {
            get
            {
                return new MvxCommand<KudosViewModel>(List_OnItemClick);
            }
        }

        public KudosSelectionFragment()
        {

        }

        protected KudosSelectionFragment(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            var view = this.BindingInflate(Resource.Layout.fragment_standard_list, null);
            // Direct cast: creating the view throws if the host activity is not a RootActivity,
            // unlike the guarded check in OnCancel.
            RootActivity rootActivity = (RootActivity)Activity;
            bool rootBarVisibility = rootActivity.ViewModel.IsBottomNavigationVisible;
            _shouldShowBottomNav = rootBarVisibility;
            
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Skips tracking and layout setup when no view was produced, since InitLayout looks up
            // children through View.
            if (view == null)
            {
                return;
            }
            global::Eltaria.Mobile.Common.Services.AppLogger.Instance.TrackView(this);
            InitLayout();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Wrap-content window plus a transparent background, so only the rounded card drawn by
            // InitLayout is visible rather than the default dialog frame.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
        }
        
        private void InitLayout()
        {
            View background = View.FindViewById<RelativeLayout>(Resource.Id.layout_rounded_container);
            // Sets the drawable before reading Background below; the cast to GradientDrawable
            // relies on card_view_rounded inflating as one.
            background.SetBackgroundResource(Resource.Drawable.card_view_rounded);

            Point size = new Point();
            Activity.WindowManager.DefaultDisplay.GetSize(size);
            // Screen width less 50 pixels; for example, a 1080-pixel wide display gives a
            // 1030-pixel card, leaving a thin margin on each side.
            background.LayoutParameters.Width = size.X - 50;
            var backgroundDrawable = (GradientDrawable)background.Background;
            // Recolors the shape's fill with the theme color while keeping its rounded corners.
            backgroundDrawable.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            View.FindViewById<ImageView>(Resource.Id.image_celebration_kudos);
            
            var dialogTitle = View.FindViewById<TextView>(Resource.Id.dialog_title);
            ThemeHelper.FormatViewTitle(dialogTitle, 17);
            var dialogMessage = View.FindViewById<TextView>(Resource.Id.dialog_message);

            ThemeHelper.FormatViewText(dialogMessage, size: 15);
            var kudosTypeTextView = View.FindViewById<TextView>(Resource.Id.kudos_type_title);
            ThemeHelper.FormatDialogSubTitle(kudosTypeTextView);

            MvxRecyclerView list = View.FindViewById<MvxRecyclerView>(Resource.Id.list);
            // Routes list taps through OnItemClick, so each selection goes to List_OnItemClick
            // with the tapped KudosViewModel.
            list.ItemClick = OnItemClick;
        }

        private void List_OnItemClick(KudosViewModel kudoType)
        {
            // The selection is handed to the view model before Dismiss, so the choice is applied
            // even though the dialog then closes.
            ViewModel.SelectKudosCommand.Execute(kudoType);
            Dismiss();
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            // Only restores visibility when the host is a RootActivity whose view model is set;
            // otherwise the stored value is ignored.
            if (this.Activity is RootActivity && ((RootActivity)Activity).ViewModel != null)
            {
                ((RootActivity)Activity).ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
            }
        }
    }
}
