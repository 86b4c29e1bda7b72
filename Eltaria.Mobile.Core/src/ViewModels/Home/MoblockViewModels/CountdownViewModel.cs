/*
 * Builds the "ending in" label for a questionnaire's timer and decides whether it is shown. All
 * the work happens in the constructor. It picks a highlight colour and keeps TimerText as a
 * template. It then compares the timer date, in local time, with now and chooses a minutes, hours,
 * tomorrow or days formatter. Each formatter replaces the %%date%% placeholder in the template
 * with an HTML fragment. Any exception is logged, and ShouldBeDisplayed then keeps whatever value
 * it had reached.
 */
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Theme;
using System;
using MvvmCross.ViewModels;
using static Eltaria.Mobile.EmbeddedResources.Polls;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class CountdownViewModel : MvxNotifyPropertyChanged
{
    private string _displayLabel;
    private bool _shouldBeDisplayed;
    private string _textForegroundColor;
    private string _countdownText;

    public string DisplayLabel
    {
        get => _displayLabel;
        set => SetProperty(ref _displayLabel, value);
    }

    public bool ShouldBeDisplayed
    {
        get => _shouldBeDisplayed;
        set => SetProperty(ref _shouldBeDisplayed, value);
    }

    public CountdownViewModel(EltariaPostQuestionnaireSdo infos)
    {
        try
        {
            // With no questionnaire or no timer date the label stays hidden.
            if (infos is null || infos.TimerDate == null)
            {
                ShouldBeDisplayed = false;
                return;
            }

            // An empty or whitespace TitleBackColor selects the theme's poll header background.
            // Otherwise TopHeaderColor is used.
            _textForegroundColor = infos.TitleBackColor.IsNullOrWhiteSpace()
                ? ThemeService.Instance.PollHeaderBackground
                : infos.TopHeaderColor;

            _countdownText = infos.TimerText;

            DateTime countdown =
                infos.TimerDate == null
                    ? new DateTime(2020, 5, 5, 12, 0, 0, DateTimeKind.Local)
                    : infos.TimerDate.Value.ToLocalTime();

            // Both sides are local times, so the calendar-day checks below follow the device's day
            // boundaries.
            DateTime now = DateTime.Now;
            TimeSpan ts = countdown - now;

            // On the same day, the Hours and Minutes parts of the difference are used. For a timer
            // at 18:30 checked at 16:05, ts is 2:25, which gives "2H25mn". Checked at 18:10, ts is
            // 0:20, which gives "20mn".
            if (now.Date == countdown.Date)
            {
                int hours = ts.Hours;
                int minutes = ts.Minutes;

                if (hours < 1)
                {
                    if (minutes >= 0)
                    {
                        Func<int, string> minutesFormatter = GetMinutesFormatter();
                        DisplayLabel = minutesFormatter(minutes);
                        ShouldBeDisplayed = true;
                    }
                    else
                    {
                        ShouldBeDisplayed = false;
                    }
                }
                else
                {
                    if (hours >= 0)
                    {
                        Func<int, int, string> hoursFormatter = GetHoursFormatter();
                        DisplayLabel = hoursFormatter(hours, minutes);
                        ShouldBeDisplayed = true;
                    }
                    else
                    {
                        ShouldBeDisplayed = false;
                    }
                }
            }
            else if (now.AddDays(1).Date == countdown.Date)
            {
                DisplayLabel = GetTomorrowLabel();
                ShouldBeDisplayed = true;
            }
            else
            {
                // Partial days round up, so 2.2 days left displays 3. Timers already past give
                // zero or less and are hidden.
                int days = (int) Math.Ceiling(ts.TotalDays);
                if (days > 0)
                {
                    Func<int, string> daysFormatter = GetDaysFormatter();
                    DisplayLabel = daysFormatter(days);
                    ShouldBeDisplayed = true;
                }
                else
                {
                    ShouldBeDisplayed = false;
                }
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    /// <summary>
    /// The minutes are padded to two digits, so 5 becomes "05mn". A null TimerText makes Replace
    /// throw, and the constructor's catch then logs it.
    /// </summary>
    private Func<int, string> GetMinutesFormatter()
    {
        return m => _countdownText.Replace("%%date%%",
            $" {TxtSubmissionsCallEndingInLabel} <b><font color='{_textForegroundColor}'>{m:D2}mn</font></b>") ?? "";
    }

    /// <summary>
    /// The hours use at least one digit and the minutes two, so (2, 5) gives "2H05mn".
    /// </summary>
    private Func<int, int, string> GetHoursFormatter()
    {
        return (h, m) => _countdownText.Replace("%%date%%",
            $" {TxtSubmissionsCallEndingInLabel} <b><font color='{_textForegroundColor}'>{h:D1}H{m:D2}mn</font></b>") ?? "";
    }

    /// <summary>
    /// The day count is followed by the embedded days label.
    /// </summary>
    private Func<int, string> GetDaysFormatter()
    {
        return d => _countdownText.Replace("%%date%%",
            $" {TxtSubmissionsCallEndingInLabel} <b><font color='{_textForegroundColor}'>{d} {TxtSubmissionsCallDaysLabel}</font></b>") ?? "";
    }

    /// <summary>
    /// Unlike the other formatters, this adds no leading space or "ending in" text. Only the
    /// highlighted tomorrow text is inserted.
    /// </summary>
    private string GetTomorrowLabel()
    {
        return _countdownText.Replace("%%date%%",
            $"<b><font color='{_textForegroundColor}'>{TxtSubmissionsCallEndingTomorrowLabel}</font></b>") ?? "";
    }
}
