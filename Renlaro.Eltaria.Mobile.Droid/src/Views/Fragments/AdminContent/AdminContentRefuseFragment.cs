using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    /// <summary>
    /// Tapping outside or pressing back closes the dialog, which also goes through OnDismiss.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class AdminContentRefuseFragment : MvxDialogFragment<AdminContentRefuseViewModel>
    {
        public AdminContentRefuseFragment()
        {
        }

        /// <summary>
        /// Lets the Android runtime create the managed wrapper for an existing Java object.
        /// </summary>
        protected AdminContentRefuseFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            AppLogger.Instance.TrackView(this);
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated with a null parent so the dialog window decides the size; OnResume then
            // sets it.
            var view = this.BindingInflate(Resource.Layout.admin_content_refuse, null);

            // Removes the window's default background so only the layout's own rounded shape is
            // seen.
            Dialog.Window.DecorView.SetBackgroundResource(global::Android.Resource.Color.Transparent);
            return view;
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;

            InitLayout();
        }

        /// <summary>
        /// Runs after the dialog is shown, when window attributes take effect: full width, height
        /// fitted to the content.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            var layoutParams = Dialog.Window.Attributes;
            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = layoutParams;
        }

        /// <summary>
        /// Every way of closing the dialog, including cancel, runs the view model's cancel command.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            ViewModel.CancelQuickRefuseCommand.Execute();
        }

        private void InitLayout()
        {
            ThemeHelper.FormatDialog(View.FindViewById<RelativeLayout>(Resource.Id.eltariaRefuseReasonFragment));
            var editTextReason = View.FindViewById<TextInputEditText>(Resource.Id.editTextRefuseReason);
            ThemeHelper.FormatViewInputEdit(editTextReason);
            // Focus goes to the reason field so the admin can type right away.
            editTextReason.RequestFocus();

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.refuse_title), 17);

            var textViewCancel = View.FindViewById<TextView>(Resource.Id.buttonCancel);
            ThemeHelper.FormatButtonCancel(textViewCancel);
            var drawableCandel = new GradientDrawable();
            drawableCandel.SetCornerRadius(30);
            drawableCandel.SetColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            textViewCancel.Background = drawableCandel;

            ThemeHelper.FormatButtonOk(View.FindViewById<TextView>(Resource.Id.textview_refuse_ok));
        }
    }
}
