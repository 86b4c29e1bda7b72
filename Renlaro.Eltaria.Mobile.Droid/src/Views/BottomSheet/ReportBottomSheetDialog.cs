/*
 * Action sheet for reporting content or blocking a user. OnCreateView inflates the layout with
 * bindings. OnViewCreated then applies the theme background and styles the two option rows through
 * ThemeHelper. No click handlers are attached in this class.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.EventsHandlers;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class ReportBottomSheetDialog : BottomSheetFragmentBase<ReportActionSheetViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is discarded, as in the other sheets; the bound layout becomes the
            // view.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.ReportActionSheet, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no layout there is nothing to theme.
            if (view == null)
                return;

            var rootLayout = View.FindViewById<RelativeLayout>(Resource.Id.actionSheetBackground);
            rootLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // Each call pairs one row's label with its icon. The report row is styled here and the
            // block row on the next line.
            ThemeHelper.FormatActionSheetViews(this.View.FindViewById<TextView>(Resource.Id.reportMenuTextView), this.View.FindViewById<ImageView>(Resource.Id.reportMenuIconImageView));
            ThemeHelper.FormatActionSheetViews(this.View.FindViewById<TextView>(Resource.Id.blockUserOptionTextView), this.View.FindViewById<ImageView>(Resource.Id.blockUserIconImageView));

        }
    }
}
