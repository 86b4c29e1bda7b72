/*
 * Displays a two-slice donut chart with a percentage label, built from a list of donut items. The
 * constructor inflates the layout and applies the theme background and fonts. Assigning DonutItems
 * then redraws the chart from the first two items and puts the first item's Value in the label. A
 * null list, or any exception while building the chart, hides the whole layout.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Microcharts;
using Microcharts.Droid;
using System;
using System.Collections.Generic;
using System.Runtime;
using static Eltaria.Mobile.Theme.ThemeService;
using SkiaSharp;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Badges;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Badges
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.badges.BadgeDonutControl")]
    public class BadgeDonutControl : RelativeLayout
    {
        private ChartView _chartView;

        private TextView _percentText;

        private RelativeLayout _root;

        private List<BadgeDetailViewModel.DonutItem> _donutItems;

        /// <summary>
        /// Inflation happens here, so the view fields are set before DonutItems can be assigned.
        /// </summary>
        public BadgeDonutControl(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            InflateView();
        }

        public List<BadgeDetailViewModel.DonutItem> DonutItems
        {
            get { return _donutItems; }
            set
            {
                _donutItems = value;
                // Every assignment redraws the chart, even when the same list is assigned again,
                // because no equality check is made.
                DonutItemsOnValueChanged(value);
            }
        }

        private void InflateView()
        {
            var rootView = this.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            // With attachToRoot set to true, the inflated views become children of this control,
            // which is why the FindViewById calls below search this control.
            rootView?.Inflate(Resource.Layout.view_badge_donut, this, true);

            _percentText = FindViewById<TextView>(Resource.Id.percent);
            ThemeHelper.FormatViewText(_percentText, TypefaceStyle.Normal, 14f);
            ThemeHelper.FormatViewText(FindViewById<TextView>(Resource.Id.obtainedText), TypefaceStyle.Normal, 14f);

            _root = FindViewById<RelativeLayout>(Resource.Id.root);
            _root.SetBackgroundColor(Instance.ViewsBackgroundColor.ToAndroidColor());

            _chartView = FindViewById<ChartView>(Resource.Id.chartView);
            _chartView.SetBackgroundColor(Instance.ViewsBackgroundColor.ToAndroidColor());
        }

        private void DonutItemsOnValueChanged(List<BadgeDetailViewModel.DonutItem> donutItems)
        {
            UpdatePieChartView(donutItems);
        }

        private void UpdatePieChartView(List<BadgeDetailViewModel.DonutItem> donutItems)
        {
            // A null list hides the control instead of leaving an old chart on screen.
            if(donutItems != null)
            {
                // Setting this again brings the control back after an earlier null list or failure
                // hid it.
                _root.Visibility = ViewStates.Visible;
                try{
                    // Only indexes 0 and 1 are read, so any extra items are ignored. A list with
                    // fewer than two items throws ArgumentOutOfRangeException here, and the catch
                    // below handles it.
                    var entries = new[]
                    {
                        new ChartEntry(donutItems[0].ValueFloat)
                        {
                            Color = SKColor.Parse("#68B9C0")
                        },
                        new ChartEntry(donutItems[1].ValueFloat)
                        {
                            Color = SKColor.Parse("#b2e4fa")
                        }
                    };

                    // With animation turned off, the chart draws straight at its final state each
                    // time it is rebuilt.
                    _chartView.Chart = new DonutChart
                    {
                        Entries = entries,
                        HoleRadius = 0.5f,
                        AnimationDuration = TimeSpan.Zero,
                        IsAnimated = false
                    };

                    _chartView.Chart.BackgroundColor =
                        SKColor.Parse(ThemeService.Instance.ViewsBackgroundColor);

                    // The label shows the first item's Value, while the slice size comes from
                    // ValueFloat.
                    _percentText.Text = donutItems[0].Value.ToString();
                }
                catch(Exception ex)
                {
                    // On failure, the whole layout is hidden rather than showing a chart or label
                    // that is only partly updated.
                    _root.Visibility = ViewStates.Gone;

                    global::System.Console.WriteLine(ex);
                }
            }
            else
            {
                _root.Visibility = ViewStates.Gone;
            }
        }
    }
}
