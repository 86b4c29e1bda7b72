/*
 * Backs a screen that shows the user's own social activity for a chosen time period as one area
 * chart and two pie charts. The constructor builds the period list with the last six months marked
 * current. LoadData reads the current entry, fetches activity through UserProfileService, and
 * FillCharts turns the result into bindable chart lists and an axis tick step. Changing the period
 * goes through ChangeActivityPeriodCommand, which rebuilds the list with the new current entry
 * before a forced reload. Busy and period-changing flags bracket the loads, and exceptions go to
 * ManageViewModelException instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using MvvmCross.Commands;
using Eltaria.DataObject.Filtering;
using Eltaria.DataObject.User.Activity;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Client.Rest.Api.Users;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.SocialActivity;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Tracking.Models;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile.SocialActivity;

public class ProfileMySocialActivityViewModel : BaseViewModel
{
    #region private members

    private string _currentCompanyName;
    private UserSocialActivityPclExtended _socialActivity;
    private IList<ActivityPieChartData> _actionChartData;
    private IList<ActivityPieChartData> _networkChartData;
    private IList<ActivityAreaChartData> _actionLineChartData;
    private int _dataTickInterval;
    private List<PeriodListItem> _periodsList;
    private bool _periodIsChanging;
    private MvxCommand<TemporalFilterTypeSdo> _changeActivityPeriodCommand;

    #endregion

    #region public methods

    /// <summary>
    /// Runs the base appearance handling first, then hides the bottom navigation for this screen.
    /// </summary>
    public override void ViewAppeared()
    {
        base.ViewAppeared();
        DoViewAppeared();
    }

    #endregion

    #region public properties

    public string CurrentCompanyName
    {
        get => _currentCompanyName;
        set => SetProperty(ref _currentCompanyName, value);
    }

    public UserSocialActivityPclExtended SocialActivity
    {
        get => _socialActivity;
        set => SetProperty(ref _socialActivity, value);
    }

    public IList<ActivityPieChartData> ActionChartData
    {
        get => _actionChartData;
        set => SetProperty(ref _actionChartData, value);
    }
    
    public IList<ActivityPieChartData> NetworkChartData
    {
        get => _networkChartData;
        set => SetProperty(ref _networkChartData, value);
    }

    public IList<ActivityAreaChartData> ActionLineChartData
    {
        get => _actionLineChartData;
        set => SetProperty(ref _actionLineChartData, value);
    }

    /// <summary>
    /// Step between labelled values on the area chart's value axis. It is 1 unless FillCharts
    /// derives a larger step from the data peak.
    /// </summary>
    public int DataTickInterval
    {
        get => _dataTickInterval;
        set => SetProperty(ref _dataTickInterval, value);
    }

    public List<PeriodListItem> PeriodsList
    {
        get => _periodsList;
        set => SetProperty(ref _periodsList, value);
    }

    public bool PeriodIsChanging
    {
        get => _periodIsChanging;
        set => SetProperty(ref _periodIsChanging, value);
    }
    
    public MvxCommand<TemporalFilterTypeSdo> ChangeActivityPeriodCommand
    {
        get
        {
            // The command is created on first access and then reused. The list is regenerated
            // before LoadData because LoadData picks the period from whichever entry is marked
            // IsCurrent, and forceRefresh is passed as true. LoadData catches its own exceptions,
            // so PeriodIsChanging is reset once it returns.
            return _changeActivityPeriodCommand ?? (_changeActivityPeriodCommand = new MvxCommand<TemporalFilterTypeSdo>(async param =>
            {
                PeriodIsChanging = true;
                GeneratePeriodList(param);
                await LoadData(true);
                PeriodIsChanging = false;
            }));
        }
    }

    #endregion

    #region constructor

    public ProfileMySocialActivityViewModel()
    {
        // Six months is the default, so a LoadData call before any period change fetches that
        // range.
        GeneratePeriodList(TemporalFilterTypeSdo.Last6Months);
    }

    #endregion

    #region private methods

    private void DoViewAppeared()
    {
        this.IsBottomNavigationVisible(false, nameof(DoViewAppeared));
    }

    /// <summary>
    /// Sets both busy indicators, fetches and charts the data, then clears the indicators after the
    /// try block. They are cleared whether the load succeeds or an exception is caught.
    /// </summary>
    public async Task LoadData(bool forceRefresh = false)
    {
        IsBusy = true;
        MvxViewModelExtensions.IsBusy(this, true);

        try
        {
            TrackingService.Instance.TrackChannel(TrackingChannelType.None).Subscribe();
            // Reset before loading so that a result without line chart data leaves the step at 1,
            // not at the previous period's value.
            DataTickInterval = 1;
            PeriodListItem p = PeriodsList.FirstOrDefault(p => p.IsCurrent);

            // If no entry is current, nothing is fetched and SocialActivity keeps its previous
            // value, which is then charted again below.
            if (p != null)
            {
                // load latest activity
                SocialActivity =
                    await UserProfileService.Instance.GetMySocialActivityAsync(p.Period,
                        CancellationToken, forceRefresh);
            }

            // This runs before the charts are filled. If CurrentCompany is null, this throws, and
            // the charts aren't filled for this load.
            CurrentCompanyName =
                EltariaApp.Instance.CurrentCompany
                .Name;

            // A null result skips charting, so the chart lists keep whatever they held before.
            if (SocialActivity != null)
            {
                FillCharts();
            }
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }

        MvxViewModelExtensions.IsBusy(this, false);
        IsBusy = false;
    }

    /// <summary>
    /// Builds the three charts independently, each in its own try block, so a failure in one is
    /// reported and the others are still filled. A chart whose Data is null is skipped, and its
    /// previous list stays bound.
    /// </summary>
    private void FillCharts()
    {
        if (SocialActivity.ActionLineChart?.Data!=null)
        {
            try
            {
                // Negative values are drawn as 0. For example, data [5, -2, 12] gives values [5,
                // 0, 12].
                List<ActivityAreaChartData> items = SocialActivity.ActionLineChart.Data
                    .Select(v => new ActivityAreaChartData
                        { Value = (v > 0) ? v : 0 })
                    .ToList();

                if (SocialActivity.ActionLineChart is { Data.Count: > 0 })
                {
                    // Labels are paired with values by position, so LabelX[i] becomes the legend
                    // of the i-th point.
                    for (int i = 0; i < SocialActivity.ActionLineChart.LabelX.Count; i++)
                    {
                        items[i].Legend = SocialActivity.ActionLineChart.LabelX[i];
                    }
                }

                // Peak of the raw data, taken before negatives are clamped. DefaultIfEmpty makes
                // an empty list yield 0, which falls through to a step of 1.
                int? max = SocialActivity.ActionLineChart?.Data?.DefaultIfEmpty().Max();

                // Splits the peak into about five, three or two steps depending on its size, using
                // integer division. A peak of 250 gives 50, 75 gives 25, 30 gives 15, and anything
                // under 10 gives 1.
                if (max >= 100)
                {
                    DataTickInterval = (int)max / 5;
                }
                else if (max >= 50)
                {
                    DataTickInterval = (int)max / 3;
                }
                else if (max >= 10)
                {
                    DataTickInterval = (int)max / 2;
                }
                else
                {
                    DataTickInterval = 1;
                }

                ActionLineChartData = items;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        if (SocialActivity.ActionPieChart?.Data!=null)
        {
            try
            {
                // Each slice keeps its raw percentage as Value. The legend title shows the name
                // with the percentage rounded to one decimal, so a slice named Share at 33.333
                // becomes "Share - 33.3%".
                List<ActivityPieChartData> items = SocialActivity.ActionPieChart.Data
                    .Select(slice => new ActivityPieChartData
                    {
                        Legend = slice.Name,
                        Value = slice.PerCent,
                        LegendTitle =
                            $"{slice.Name} - {GetRound(slice.PerCent)}%"
                    }).ToList();

                if (SocialActivity.ActionPieChart is { Data.Count: > 0 })
                {
                    // Colours are applied by position from the chart's Color list. Slices past the
                    // end of that list get no colour assigned here.
                    for (int i = 0; i < SocialActivity.ActionPieChart.Color.Count; i++)
                    {
                        items[i].Color = SocialActivity.ActionPieChart.Color[i];
                    }
                }

                ActionChartData = items;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        if (SocialActivity.NetworkPieChart?.Data != null)
        {
            try
            {
                // Built the same way as the action pie chart, from the network chart's slices and
                // colours.
                List<ActivityPieChartData> items = SocialActivity.NetworkPieChart.Data
                    .Select(slice => new ActivityPieChartData
                    {
                        Legend = slice.Name,
                        Value = slice.PerCent,
                        LegendTitle =
                            $"{slice.Name} - {GetRound(slice.PerCent)}%"
                    }).ToList();

                if (SocialActivity.NetworkPieChart is { Data.Count: > 0 })
                {
                    for (int i = 0; i < SocialActivity.NetworkPieChart.Color.Count; i++)
                    {
                        items[i].Color = SocialActivity.NetworkPieChart.Color[i];
                    }
                }

                NetworkChartData = items;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }
    }

    /// <summary>
    /// Rounds to one decimal and formats with the current culture, so the decimal separator follows
    /// the device settings; for example, 12.345 gives 12.3. Returns "0" if anything throws.
    /// </summary>
    private static string GetRound(double value)
    {
        try
        {
            double c = Math.Round(value, 1);

            return c.ToString();
        }
        catch (Exception)
        {
            return "0";
        }
    }

    private async Task DoChangeActivityPeriodCommand(TemporalFilterTypeSdo param)
    {
        PeriodIsChanging = true;
        GeneratePeriodList(param);
        await LoadData(true);
        PeriodIsChanging = false;
    }

    /// <summary>
    /// Rebuilds all six periods in a fixed order, marking the entry equal to current; a value
    /// outside these six leaves no entry marked. A new list instance is assigned each time, so
    /// SetProperty sees a different reference and raises a change notification.
    /// </summary>
    private void GeneratePeriodList(TemporalFilterTypeSdo current)
    {
        List<PeriodListItem> items = new List<PeriodListItem>
        {
            new PeriodListItem { Period = TemporalFilterTypeSdo.Today, IsCurrent = TemporalFilterTypeSdo.Today == current},
            new PeriodListItem { Period = TemporalFilterTypeSdo.Lastweek, IsCurrent = TemporalFilterTypeSdo.Lastweek == current},
            new PeriodListItem { Period = TemporalFilterTypeSdo.Last30Days, IsCurrent = TemporalFilterTypeSdo.Last30Days == current},
            new PeriodListItem { Period = TemporalFilterTypeSdo.Quarter, IsCurrent = TemporalFilterTypeSdo.Quarter == current},
            new PeriodListItem { Period = TemporalFilterTypeSdo.Last6Months, IsCurrent = TemporalFilterTypeSdo.Last6Months == current},
            new PeriodListItem { Period = TemporalFilterTypeSdo.Last12Months, IsCurrent = TemporalFilterTypeSdo.Last12Months == current}
        };

        PeriodsList = items;
    }

    #endregion

    #region inner classes 

    /// <summary>
    /// One selectable period. IsCurrent marks the period that LoadData fetches.
    /// </summary>
    public class PeriodListItem
    {
        public TemporalFilterTypeSdo Period { get; set; }
        public bool IsCurrent { get; set; }
    }
    #endregion
}
