/*
 * Shows a user's activity as three charts: a spline line chart plus two donut charts, each
 * replaced by an italic no-data label when there is nothing to draw. OnCreateView caches the root
 * in _v and starts ViewModel.LoadData(false) without waiting for it. Results that the view model
 * reports as property changes are drawn by ViewModelPropertyChangedImpl, which is subscribed in
 * OnViewModelSet and removed in OnDestroy. A floating action button, found in InitLayout, opens a
 * dialog over PeriodsList. Choosing a period that is not current runs ChangeActivityPeriodCommand.
 * The click handler is attached in OnResume and detached in OnPause.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Content.Res;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;

using Google.Android.Material.FloatingActionButton;

using Microcharts;
using Microcharts.Droid;

using MvvmCross;

using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Base;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActivity;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;

using SkiaSharp;

using Color = Android.Graphics.Color;
using Orientation = Android.Widget.Orientation;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.SocialActivity;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        2131231443,
        true,
        2130772005,
        2130771969,
        2130771968,
        2130772013)]
    public class ProfileMySocialActivityView : OldFragmentBase<ProfileMySocialActivityViewModel>
    {
        protected override int FragmentId => 2131427991;

        protected override int SelectedMenuEntryId => 2131230754;

        /// <summary>
        /// Whether to lock drawer menu on this screen.
        /// </summary>
        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Set in InitLayout; its click handler is attached only between OnResume and OnPause, so
        /// handlers do not pile up across resumes.
        /// </summary>
        private FloatingActionButton _fab;
        /// <summary>
        /// Every view lookup in this class goes through this root, including those in
        /// property-change handlers, so it must be assigned before they run.
        /// </summary>
        private View _v;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _v = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // Loading runs in the background of this call; OnCreateView returns the view before
            // the data arrives.
            InitData();

            return _v;
        }

        /// <summary>
        /// The returned task is not awaited by OnCreateView, so any chart updates come later
        /// through PropertyChanged.
        /// </summary>
        private async void InitData()
        {
            await ViewModel.LoadData(false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Skips title and button setup when there is no view to search.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryMyActivity.ToFirstLetterUpperCase());
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        /// <summary>
        /// Builds a fresh dialog on each tap; PeriodAdapter lists PeriodsList, and the tapped row
        /// index is delivered to Handler.
        /// </summary>
        private void FabOnClick(object sender, EventArgs eventArgs)
        {
            var builder = new AlertDialog.Builder(Context);

            builder.SetTitle(MySocialActivity.TxtPeriodPopupTitle);
            var adapter = new PeriodAdapter(Context, ViewModel.PeriodsList);
            builder.SetAdapter(adapter, Handler);
            builder.Create().Show();
        }

        private void Handler(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // Which is the tapped row index. It selects the entry in PeriodsList and, plus one,
            // becomes the TemporalFilterTypeSdo value; for example, row 0 maps to enum value 1 and
            // row 2 maps to 3. The list order must therefore match the enum order offset by one. A
            // null entry or the current period does nothing, since null?.IsCurrent is null, which
            // is not equal to false.
            if (ViewModel.PeriodsList.ToArray()[dialogClickEventArgs.Which]?.IsCurrent == false)
            {
                ViewModel.ChangeActivityPeriodCommand.Execute((global::Eltaria.DataObject.Filtering.TemporalFilterTypeSdo)(dialogClickEventArgs.Which + 1));
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            if (_fab != null)
            {
                _fab.Click += FabOnClick;
            }
        }

        public override void OnViewModelSet()
        {
            // The subscription lives from here until OnDestroy, so it spans the fragment instance
            // rather than a single view.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;

            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;

            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Drops notifications that arrive while the fragment is detached, for example when
            // loading finishes after the user has left.
            if (!IsAdded)
            {
                return;
            }

            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsBusy":
                    var scrollView = _v.FindViewById<ScrollView>(2131233883);
                    // This handler only ever reveals the scroll view, once loading has ended and
                    // the fragment still has a context and resources; it does not hide it again
                    // when IsBusy turns true.
                    if (!ViewModel.IsBusy && Context != null && Resources != null)
                    {
                        scrollView.Visibility = ViewStates.Visible;
                    }

                    break;
                // Each chart property maps to its own redraw method; other property names are
                // ignored.
                case "ActionChartData":
                    UpdateActionsChart(ViewModel.ActionChartData);
                    break;
                case "NetworkChartData":
                    UpdateNetworkChart(ViewModel.NetworkChartData);
                    break;

                case "ActionLineChartData":
                    UpdateSocialActionsChart(ViewModel.ActionLineChartData);
                    break;
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            if (_fab != null)
            {
                _fab.Click -= FabOnClick;
            }
        }

        private void UpdateSocialActionsChart(IList<ActivityAreaChartData> data)
        {
            var noData = _v.FindViewById<TextView>(2131234053);
            ChartView lineChartView = _v.FindViewById<ChartView>(2131234054);

            bool isEmpty = true;
            // The loop stops at the first non-zero value, so isEmpty stays true only for a null or
            // empty list or one of all zeros; for example, values [0, 0, 3] end with isEmpty false
            // at index 2.
            for (int i = 0; data != null && i < data.Count; i++)
            {
                isEmpty = data[i].Value == 0;
                if (!isEmpty) break;
            }

            // An all-zero series is treated as no data, the same as a null or empty list.
            if (data != null && !isEmpty)
            {
                noData.Visibility = ViewStates.Gone;
                lineChartView.Visibility = ViewStates.Visible;
            }
            else
            {
                noData.Visibility = ViewStates.Visible;
                lineChartView.Visibility = ViewStates.Gone;
                noData.Text = MySocialActivity.TxtNoDataLabel;
                ThemeHelper.FormatViewText(noData, TypefaceStyle.Italic, 15);
                return;
            }

            List<ChartEntry> entries = new List<ChartEntry>();
            foreach (var item in data)
            {
                entries.Add(
                    new ChartEntry(item.Value)
                        {
                            Label = item.Legend,
                            ValueLabel = item.Value > 0 ? item.Value.ToString() : "",
                            Color = SKColor.Parse(ThemeService.Instance.PrimaryBackgroundColor)
                        });
            }

            // With animation off and a zero duration, each new chart appears in its final form at
            // once.
            var chart = new LineChart()
                            {
                                Entries = entries,
                                Margin = 40,
                                LabelTextSize = 35,
                                PointMode = PointMode.Circle,
                                LineMode = LineMode.Spline,
                                AnimationDuration = TimeSpan.Zero,
                                IsAnimated = false
                            };

            // Assigning a new chart replaces whatever the view showed before.
            lineChartView.Chart = chart;
        }

        private void UpdateNetworkChart(IList<ActivityPieChartData> data)
        {
            var noData = _v.FindViewById<TextView>(2131233632);
            ChartView networkChartView = _v.FindViewById<ChartView>(2131233633);

            // Only null or empty lists count as no data here; unlike the line chart, a list of
            // all-zero values still builds a donut.
            if (data == null || !data.Any())
            {
                noData.Visibility = ViewStates.Visible;
                networkChartView.Visibility = ViewStates.Gone;
                noData.Text = MySocialActivity.TxtNoDataLabel;
                ThemeHelper.FormatViewText(noData, TypefaceStyle.Italic, 15);
                return;
            }
            else
            {
                noData.Visibility = ViewStates.Gone;
                networkChartView.Visibility = ViewStates.Visible;
            }

            List<ChartEntry> entries = new List<ChartEntry>();
            foreach (var item in data)
            {
                entries.Add(
                    new ChartEntry((float)item.Value)
                    {
                        Color = SKColor.Parse(item.Color),
                        Label = item.LegendTitle
                    });
            }

            // HoleRadius is left at the library default, unlike the actions chart, which sets it
            // explicitly.
            var chart = new DonutChart()
                            {
                                Entries = entries,
                                Margin = 40,
                                LabelTextSize = 35,
                                AnimationDuration = TimeSpan.Zero,
                                IsAnimated = false
                            };

            networkChartView.Chart = chart;
        }

        /// <summary>
        /// Follows the same steps as UpdateNetworkChart but uses different view ids; the chart
        /// differs only in its HoleRadius.
        /// </summary>
        private void UpdateActionsChart(IList<ActivityPieChartData> data)
        {
            var noData = _v.FindViewById<TextView>(2131230923);
            ChartView donutChartView = _v.FindViewById<ChartView>(2131230922);
            if (data == null || !data.Any())
            {
                noData.Visibility = ViewStates.Visible;
                donutChartView.Visibility = ViewStates.Gone;
                noData.Text = MySocialActivity.TxtNoDataLabel;
                ThemeHelper.FormatViewText(noData, TypefaceStyle.Italic, 15);
                return;
            }
            else
            {
                noData.Visibility = ViewStates.Gone;
                donutChartView.Visibility = ViewStates.Visible;
            }

            List<ChartEntry> entries = new List<ChartEntry>();
            foreach (var item in data)
            {
                entries.Add(
                    new ChartEntry((float)item.Value)
                    {
                        Color = SKColor.Parse(item.Color),
                        Label = item.LegendTitle
                    });
            }

            var chart = new DonutChart()
                            {
                                Entries = entries,
                                Margin = 40,
                                LabelTextSize = 35,
                                HoleRadius = 0.5f,
                                AnimationDuration = TimeSpan.Zero,
                                IsAnimated = false
                            };

            donutChartView.Chart = chart;
        }

        /// <summary>
        /// Runs from OnViewCreated, before OnResume attaches the button click handler, so _fab is
        /// found before anyone subscribes to it. It sets the three chart titles from
        /// MySocialActivity strings, all styled at size 17.
        /// </summary>
        private void InitLayout()
        {
            _fab = _v.FindViewById<FloatingActionButton>(2131231696);
            ThemeHelper.FormatFab(_fab);

            var txt_LineChartTitle = _v.FindViewById<TextView>(2131230738);
            txt_LineChartTitle.Text = MySocialActivity.TxtSocialActionsChartTitle;
            ThemeHelper.FormatViewTitle(txt_LineChartTitle, 17);

            var txt_Title = _v.FindViewById<TextView>(2131230768);
            txt_Title.Text = MySocialActivity.TxtNetworkChartTitle;
            ThemeHelper.FormatViewTitle(txt_Title, 17);

            var txt_Title2 = _v.FindViewById<TextView>(2131230902);
            txt_Title2.Text = MySocialActivity.TxtActionsTypeChartTitle;
            ThemeHelper.FormatViewTitle(txt_Title2, 17);
        }
    }
}
