/*
 * Renders the choices of a time-period picker, one TextView per period item. The period that is
 * currently selected is shown in the theme's button colour and cannot be picked. GetView inflates
 * a row only when no reused view is given and stores the row's title TextView as a keyed tag, so a
 * reused row gets it back without a lookup. It then styles the title and sets its text from the
 * period. IsEnabled turns off the current item, so the list won't let it be chosen again.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.DataObject.Filtering;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.SocialActivity;
using Eltaria.Mobile.EmbeddedResources;
using System.Collections;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    internal partial class PeriodAdapter : ArrayAdapter<ProfileMySocialActivityViewModel.PeriodListItem>, IMvxAdapter
    {
        /// <summary>
        /// Each GetView call sets this before using it, so it refers to the row being built or
        /// rebound in that call.
        /// </summary>
        private TextView _title;
        public PeriodAdapter(Context context, List<ProfileMySocialActivityViewModel.PeriodListItem> list) : base(context, 0, list)
        {
        }

        public int SimpleViewLayoutId { get; set; }

        public IEnumerable ItemsSource { get; set; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            if (view == null)
            {
                var vi = LayoutInflater.From(Android.App.Application.Context);
                if (vi != null)
                {
                    view = vi.Inflate(Resource.Layout.item_social_activity_period, parent, false);
                    _title = view.FindViewById<TextView>(Resource.Id.btnPeriod);
                    // The tag is keyed by the TextView's own id, so this tag slot doesn't clash
                    // with the row's plain Tag.
                    view.SetTag(Resource.Id.btnPeriod, _title);
                }
            }
            else
            {
                _title = (TextView)view.GetTag(Resource.Id.btnPeriod);
            }

            var item = GetItem(position);

            // This is null only when no convertView was passed and LayoutInflater.From returned
            // null.
            if (view == null)
            {
                return null;
            }

            ThemeHelper.FormatViewText(_title, TypefaceStyle.Normal, 17);

            // The current period uses the theme's button colour, and every other period is shown
            // in white.
            if (item.IsCurrent)
                _title.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            else
                _title.SetTextColor("#ffffff".ToAndroidColor());

            // Each period value listed here maps to its display label from MySocialActivity.
            switch (item.Period)
            {
                case TemporalFilterTypeSdo.Today:
                    _title.Text = MySocialActivity.TxtPeriodPopupToday;
                    break;
                case TemporalFilterTypeSdo.Yesterday:
                    _title.Text = MySocialActivity.TxtPeriodPopupYesterday;
                    break;
                case TemporalFilterTypeSdo.Lastweek:
                    _title.Text = MySocialActivity.TxtPeriodPopupLastWeek;
                    break;
                case TemporalFilterTypeSdo.Last30Days:
                    _title.Text = MySocialActivity.TxtPeriodPopupLast30;
                    break;
                case TemporalFilterTypeSdo.Last6Months:
                    _title.Text = MySocialActivity.TxtPeriodPopupLast6;
                    break;
                case TemporalFilterTypeSdo.Last12Months:
                    _title.Text = MySocialActivity.TxtPeriodPopupLast12;
                    break;
            }

            return view;
        }

        public override bool IsEnabled(int position)
        {
            var current = GetItem(position);
            // Disabling the current period means a tap on it triggers no selection. Other rows
            // defer to the base adapter's answer.
            if (current.IsCurrent)
                return false;
            else
                return base.IsEnabled(position);
        }
    }
}
