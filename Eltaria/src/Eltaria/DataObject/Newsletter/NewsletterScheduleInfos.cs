/*
 * Validates a newsletter's recurrence settings and computes its next send date from them. Four
 * loosely typed granularity values change meaning with Type: Day and Week use only an interval,
 * and Month adds a week-of-month and a day number. Year uses a month plus those same two values,
 * and Granularity4 holds the weekdays. Two per-instance dictionaries dispatch on Type, one to the
 * static validators and one to the static date calculators. For Month and Year the calculators
 * share TreatCurrentMonth to find a day within a single month. The calculators call First on the
 * weekday list without checks, so IsValid should pass before GetUpcomingDate is called.
 */
using Eltaria.DataObject.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter;

public class NewsletterPeriodicityInfosSdo : IValidModel
{
    public NewsletterPeriodicityTypeSdo Type { get; set; }
    public int Granularity1 { get; set; }
    public int Granularity2 { get; set; }
    public int Granularity3 { get; set; }
    public List<DayOfWeek>? Granularity4 { get; set; }

    /// <summary>
    /// For Day and Week, the two unused integers must be zero or negative. Day also forbids a
    /// weekday list, and Week requires a non-empty one. Any Type other than these four keys makes
    /// IsValid throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<NewsletterPeriodicityTypeSdo, Func<int, int, int, List<DayOfWeek>?, bool>> _validationDico = new Dictionary<NewsletterPeriodicityTypeSdo, Func<int, int, int, List<DayOfWeek>?, bool>>
    {
        { NewsletterPeriodicityTypeSdo.Day, (gran1, gran2, gran3, gran4) => gran2 <= 0 && gran3 <= 0 && gran4 == null && IsDayScheduleValid(gran1) },
        { NewsletterPeriodicityTypeSdo.Week, (gran1, gran2, gran3, gran4) => gran2 <= 0 && gran3 <= 0 && gran4 != null && IsWeekScheduleValid(gran1, gran4) },
        { NewsletterPeriodicityTypeSdo.Month, (gran1, gran2, gran3, gran4) => IsMonthScheduleValid(gran1, gran2, gran3, gran4) },
        { NewsletterPeriodicityTypeSdo.Year, (gran1, gran2, gran3, gran4) => IsYearScheduleValid(gran1, gran2, gran3, gran4) }
    };

    public bool IsValid()
    {
        return this._validationDico[Type](Granularity1, Granularity2, Granularity3, Granularity4);
    }

    public static bool IsDayScheduleValid(int day)
    {
        return day > 0;
    }

    public static bool IsWeekScheduleValid(int week, List<DayOfWeek> dayOfWeekList)
    {
        return week > 0 && dayOfWeekList.Any();
    }

    /// <summary>
    /// Month needs a positive month interval and a defined WeekOfMonthSdo value before the
    /// day-versus-weekday rule applies.
    /// </summary>
    public static bool IsMonthScheduleValid(int month, int weekOfMonth, int dayOfMonth, List<DayOfWeek>? dayOfWeekList)
    {
        if (month <= 0) return false;
        if (!Enum.IsDefined(typeof(WeekOfMonthSdo), weekOfMonth)) return false;

        // Day means a fixed day number of the month, so it takes a day but no weekday;
        // every other week value takes exactly one weekday and a zero day.
        if (weekOfMonth == (int)WeekOfMonthSdo.Day)
        {
            if (dayOfWeekList != null) return false;
            return dayOfMonth > 0 && dayOfMonth <= 31;
        }
        else
        {
            return dayOfMonth == 0 && dayOfWeekList is { Count: 1 };
        }
    }

    /// <summary>
    /// Same as the monthly check, except that month must be a defined MonthSdo value rather than a
    /// positive interval.
    /// </summary>
    public static bool IsYearScheduleValid(int month, int weekOfMonth, int dayOfMonth, List<DayOfWeek>? dayOfWeekList)
    {
        if (!Enum.IsDefined(typeof(MonthSdo), month)) return false;
        if (!Enum.IsDefined(typeof(WeekOfMonthSdo), weekOfMonth)) return false;

        if (weekOfMonth == (int)WeekOfMonthSdo.Day)
        {
            if (dayOfWeekList != null) return false;
            return dayOfMonth > 0 && dayOfMonth <= 31;
        }
        else
        {
            return dayOfMonth == 0 && dayOfWeekList is { Count: 1 };
        }
    }

    public DayOfWeek? GetDayOfWeekValue()
    {
        if (Type is NewsletterPeriodicityTypeSdo.Month or NewsletterPeriodicityTypeSdo.Year)
        {
            // Relies on IsValid having passed: outside Day the list holds exactly one
            // weekday, so First and the null-forgiving access do not throw.
            if (Granularity2 != (int)WeekOfMonthSdo.Day) return Granularity4!.First();
            else return null;
        }
        else
        {
            return null;
        }
    }

    public MonthSdo? GetMonthValue()
    {
        if (Type is NewsletterPeriodicityTypeSdo.Year)
        {
            return (MonthSdo)Granularity1;
        }
        else
        {
            return null;
        }
    }

    public WeekOfMonthSdo? GetWeakOfMonthValue()
    {
        if (Type is NewsletterPeriodicityTypeSdo.Month or NewsletterPeriodicityTypeSdo.Year)
        {
            return (WeekOfMonthSdo)Granularity2;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The interval is added only when baseDate is not after the last send. For example, base 10
    /// March with previous send 9 March returns 10 March, while previous send 10 March with day 2
    /// returns 12 March.
    /// </summary>
    public static DateTime UpcomingDayScheduleDate(DateTime baseDate, int day, DateTime previousSendDate)
    {
        if (baseDate > previousSendDate) return baseDate;
        else return baseDate.AddDays(day);
    }

    /// <summary>
    /// Weekdays are tried in ascending DayOfWeek order, where Sunday is 0 and Saturday is 6. The
    /// first later weekday in baseDate's own week wins. baseDate itself wins only if it is after
    /// the previous send.
    /// </summary>
    public static DateTime UpcomingWeekScheduleDate(DateTime baseDate, int week, List<DayOfWeek> dayOfWeekList, DateTime previousSendDate)
    {
        foreach (var day in dayOfWeekList.OrderBy(item => item))
        {
            int dayDiff = day - baseDate.DayOfWeek;
            if (dayDiff == 0 && baseDate > previousSendDate) return baseDate;
            else if (dayDiff > 0) return baseDate.AddDays(dayDiff);
        }

        // With no day left this week, the code steps back to that week's Sunday, jumps ahead by
        // the week interval and adds the earliest listed weekday. For example, a Thursday base
        // with Monday and Wednesday listed and week 2 gives the Monday 11 days later, at the same
        // time of day.
        var currentWeekStart = baseDate.AddDays(-((int)baseDate.DayOfWeek)).AddDays(7 * week);
        return currentWeekStart.AddDays((int)dayOfWeekList.OrderBy(item => item).First());
    }

    /// <summary>
    /// Finds the send day inside baseDate's month, keeping its hour and minute with seconds zeroed.
    /// It returns null when no day matches or the matching day is not after previousSendDate, and
    /// it never compares with baseDate.
    /// </summary>
    private static DateTime? TreatCurrentMonth(WeekOfMonthSdo wom, DateTime baseDate, int dayOfMonth, List<DayOfWeek>? dayOfWeekList, DateTime previousSendDate)
    {
        var currentDate = new DateTime(baseDate.Year, baseDate.Month, 1, baseDate.Hour, baseDate.Minute, 0);
        if (wom == WeekOfMonthSdo.Day)
        {
            // Counts from the 1st, so a dayOfMonth of 1 keeps the 1st itself.
            currentDate = currentDate.AddDays(dayOfMonth-1);
            if(currentDate > previousSendDate)
                return currentDate;
            else
                return null;
        }
        else if (wom.IsAscResearch())
        {
            // When IsAscResearch holds, the loop walks forward from the 1st and counts matches of
            // the single weekday. The integer value of wom is the occurrence wanted: a value of 2
            // stops at the month's second matching weekday. The counter grows only on a match.
            int i = 1;
            while (currentDate.Month == baseDate.Month)
            {
                if (currentDate.DayOfWeek == dayOfWeekList.First())
                {
                    if ((int)wom == i)
                    {
                        if (currentDate > previousSendDate)
                            return currentDate;
                        else
                            return null;
                    }
                    i++;
                }
                currentDate = currentDate.AddDays(1);
            }
            return null;
        }
        else
        {
            // Otherwise the loop starts from the month's last day and walks backward, so its first
            // match is the last occurrence of that weekday in the month.
            currentDate = currentDate.AddMonths(1).AddDays(-1);
            while (currentDate.Month == baseDate.Month)
            {
                if (currentDate.DayOfWeek == dayOfWeekList.First())
                {
                    if (currentDate > previousSendDate)
                        return currentDate;
                    else
                        return null;
                }
                currentDate = currentDate.AddDays(-1);
            }
            return null;
        }
    }
    /// <summary>
    /// Tries baseDate's own month first, then the 1st of the month that lies the month interval
    /// ahead. For example, month 3 from 20 January, with January's day already sent, moves to
    /// April. An undefined weekOfMonth throws InvalidCastException, and a miss in the second month
    /// throws InvalidOperationException.
    /// </summary>
    public static DateTime UpcomingMonthScheduleDate(DateTime baseDate, int month, int weekOfMonth, int dayOfMonth, 
        List<DayOfWeek>? dayOfWeekList, DateTime previousSendDate)
    {
        if (!Enum.IsDefined(typeof(WeekOfMonthSdo), weekOfMonth)) 
            throw new InvalidCastException("Problème avec la valeur renseigné pour calculé la date" + weekOfMonth);

        var womsdo = (WeekOfMonthSdo)weekOfMonth;
        var result = TreatCurrentMonth(womsdo, baseDate, dayOfMonth, dayOfWeekList, previousSendDate);
        if(result != null) return result.Value;

        baseDate = new DateTime(baseDate.Year, baseDate.Month, 1, baseDate.Hour, baseDate.Minute, 0).AddMonths(month);
        result = TreatCurrentMonth(womsdo, baseDate, dayOfMonth, dayOfWeekList, previousSendDate);
        if (result == null)
            throw new InvalidOperationException("[NewsletterPeriodicityInfosSdo.UpcomingMonthScheduleDate] : Erreur dans le traitement, aucun jour trouvé pour les infos renseignés");
        
        return result.Value;
    }

    public static DateTime UpcomingYearScheduleDate(DateTime baseDate, int month, int weekOfMonth, int dayOfMonth, 
        List<DayOfWeek>? dayOfWeekList, DateTime previousSendDate)
    {
        // The stored month is shifted by one before it is compared with DateTime.Month, which runs
        // from 1 to 12.
        month = month+1;

        if (!Enum.IsDefined(typeof(WeekOfMonthSdo), weekOfMonth))
            throw new InvalidCastException("Problème avec la valeur renseigné pour calculé la date" + weekOfMonth);

        var womsdo = (WeekOfMonthSdo)weekOfMonth;
        DateTime dateToTreat;
        DateTime? result;
        if (baseDate.Month == month)
        {
            result = TreatCurrentMonth(womsdo, baseDate, dayOfMonth, dayOfWeekList, previousSendDate);
            if (result != null) return result.Value;
        }
        // A target month at or before baseDate's month moves to the next year. For target 3, a May
        // base gives 1 March next year and a February base gives 1 March this year. When the
        // months match and this month's day is already sent, this also yields next year.
        dateToTreat = baseDate.Month >= month ? new DateTime(baseDate.Year + 1, month, 1, baseDate.Hour, baseDate.Minute, 0) : new DateTime(baseDate.Year, month, 1, baseDate.Hour, baseDate.Minute, 0);

        result = TreatCurrentMonth(womsdo, dateToTreat, dayOfMonth, dayOfWeekList, previousSendDate);
        if (result == null)
            throw new InvalidOperationException("[NewsletterPeriodicityInfosSdo.UpcomingMonthScheduleDate] : Erreur dans le traitement, aucun jour trouvé pour les infos renseignés");
        return result.Value;
    }

    private readonly Dictionary<NewsletterPeriodicityTypeSdo, Func<DateTime, int, int, int, List<DayOfWeek>?, DateTime, DateTime>> _upcomingDateDico =
        new Dictionary<NewsletterPeriodicityTypeSdo, Func<DateTime, int, int, int, List<DayOfWeek>?, DateTime, DateTime>>
    {
        { NewsletterPeriodicityTypeSdo.Day, (baseDate, gran1, gran2, gran3, gran4, previousSendDate) =>UpcomingDayScheduleDate(baseDate, gran1, previousSendDate) },
        { NewsletterPeriodicityTypeSdo.Week, (baseDate, gran1, gran2, gran3, gran4, previousSendDate) => UpcomingWeekScheduleDate(baseDate, gran1, gran4, previousSendDate) },
        { NewsletterPeriodicityTypeSdo.Month, (baseDate, gran1, gran2, gran3, gran4, previousSendDate) => UpcomingMonthScheduleDate(baseDate, gran1, gran2, gran3, gran4, previousSendDate) },
        { NewsletterPeriodicityTypeSdo.Year, (baseDate, gran1, gran2, gran3, gran4, previousSendDate) =>UpcomingYearScheduleDate(baseDate, gran1, gran2, gran3, gran4, previousSendDate) }
    };

    /// <summary>
    /// Dispatches on Type, and each calculator receives only the granularities it uses. A Type
    /// without an entry throws KeyNotFoundException.
    /// </summary>
    public DateTime GetUpcomingDate(DateTime baseDate, DateTime previousSendDate) => this._upcomingDateDico[Type](baseDate, Granularity1, Granularity2, Granularity3, Granularity4, previousSendDate);
}

public class NewsletterScheduleInfosSdo
{
    public DateTime StartDate { get; set; }
    public bool IsPeriodic { get; set; }

    public DateTime? EndDate { get; set; }

    public NewsletterPeriodicityInfosSdo? PeriodicityInfos { get; set; }

    public TimeSpan? ScheduledTime { get; set; }

    public TimeSpan ScheduledTimeValue
    {
        // An unset time reads as a zero span, which is midnight.
        get => ScheduledTime ?? new TimeSpan(0, 0, 0);
    }
}
