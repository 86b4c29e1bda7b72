using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    /// <summary>
    /// Same presentation as the other admin screens: root content frame, back stack, inclusive pop.
    /// </summary>
    [MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), Resource.Id.content_frame, true, 2130772005, 2130771969, 2130771968, 2130772013, int.MinValue, null, false, null, "", MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive, false)]
    public class AdminContentPublishFragment : FragmentBase<AdminContentPublishViewModel>
    {
        protected override int FragmentId => Resource.Layout.admin_content_publish;

        protected override int SelectedMenuEntryId => Resource.Id.nav_admin_publish;

        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Unlike the invitations screen, there is no null check here and no unsubscribe.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Shows the send action only while the content can be sent, so the toolbar follows
        /// CanSend.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.CanSend))
            {
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SupportActionBar.Title = string.Empty;
        }

        public override void OnStart()
        {
            base.OnStart();
            AppLogger.Instance.TrackView(this);

            // The view model may not be set yet; the send action then stays hidden until CanSend
            // changes.
            var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel?.CanSend ?? false).Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public void ConfigureOptionsMenu()
        {
            var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel?.CanSend ?? false).Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_UgcSend)
            {
                ViewModel.ConfirmQuickValidationCommand.Execute();
            }

            // Every menu item is reported as handled, even ones not handled here.
            return true;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null) return;

            InitLayout();
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.notifyWhenTxt), 17);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.notifyWhenDetailTxt), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatSwitch(View.FindViewById<Switch>(Resource.Id.notifySwitch));
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.startDateTxt), 17);

            var startDate = View.FindViewById<TextView>(Resource.Id.startDate_textView);
            ThemeHelper.FormatViewText(startDate, TypefaceStyle.Normal, 15);
            // The cast assumes the layout gives these text views a shape background; any other
            // drawable throws an InvalidCastException.
            var startDateBackground = (GradientDrawable)startDate.Background;
            startDateBackground.SetColor(Extensions.ColorConverterExtension.ToAndroidColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor));

            var endDate = View.FindViewById<TextView>(Resource.Id.endDate_textView);
            ThemeHelper.FormatViewText(endDate, TypefaceStyle.Normal, 15);
            var endDateBackground = (GradientDrawable)endDate.Background;
            endDateBackground.SetColor(Extensions.ColorConverterExtension.ToAndroidColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor));

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.startTime_textView), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.startTxt), TypefaceStyle.Normal, 15);

            var startBtn = View.FindViewById<ImageButton>(Resource.Id.startDateBtn);
            startBtn.SetBackgroundColor(Extensions.ColorConverterExtension.ToAndroidColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor));
            startBtn.SetColorFilter(Extensions.ColorConverterExtension.ToAndroidColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsTextColor));
        }
    }
}
