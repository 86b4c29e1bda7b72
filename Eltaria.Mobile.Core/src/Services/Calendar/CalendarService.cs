/*
 * Fetches the calendar items for a month, week or day. Each method builds a cache key from the
 * period and returns the cached list unless forceRefresh is set. Otherwise it queries "/Calendar"
 * with the period mode, the date in UTC and the local UTC offset. A successful response is cached
 * under that key for CacheDurationInMn.QuartH and returned, while a null or unsuccessful one
 * yields null. The methods differ only in the mode sent and the key's date format.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Calendar.CalendarItemSdo;
using Eltaria.DataObject.PostScheduled;
using Eltaria.DataObject.WebAPI.ApiResponses.Calendar;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Calendar;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Calendar;

internal class CalendarService
{
    /// <summary>
    /// Period segments placed after RootCacheKey in each cache key, so month, week and day entries
    /// for the same date stay separate.
    /// </summary>
    private const string CalendarMonthCacheKey = "Month";
    private const string CalendarWeekCacheKey = "Week";
    private const string CalendarDayCacheKey = "Day";
    public const string RootCacheKey = "Calendar";
    private static CalendarService _instance;
    private static readonly object Instancelock = new object();
    /// <summary>
    /// Double-checked locking: the outer null test skips the lock once the instance exists, and the
    /// inner test stops two threads that both passed the outer test from each creating an instance.
    /// </summary>
    public static CalendarService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new CalendarService();
                    }
                }
            }
            return _instance;
        }
    }

    #region method
    public async Task<IEnumerable<CalendarItemSdo>> GetCalendarForMonth(DateTime date, 
        CancellationToken ct,
        bool forceRefresh = false)
    {
            // The key ends in month then year, "MM" + "yyyy", so a date in March gives "03"
            // followed by the four-digit year, and every day of that month shares one entry.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CalendarMonthCacheKey, date.ToString("MM") + date.ToString("yyyy"));

            if (!forceRefresh)
            {
                var cachedMonth = await CacheService.Instance.GetObjectAsync<IEnumerable<CalendarItemSdo>>(cacheKey, $"{nameof(GetCalendarForMonth)}");

                if (cachedMonth != null)
                {
                    return cachedMonth;
                }
            }

            // The offset is taken for the requested date rather than for now, so in a zone with
            // daylight saving it is the offset in force on that date; a local zone at UTC+2 gives
            // 120.
            var requestMonth = new ScheduledPostListInRangeRequest
            {
                Mode = PostSchedulingRequestModeSdo.Month,
                SelectedDate = date.ToUniversalTime(),
                TimeZoneOffsetInMinutes = (int)(TimeZoneInfo.Local.GetUtcOffset(date).TotalMinutes)
            };

            var calendarMonth = await WebApiHttpClient.Instance.GetAsync<CalendarResponse>(
                "/Calendar", ct, queryParams: requestMonth.AsQueryParameters());

            if (calendarMonth != null && calendarMonth.Success)
            {

                await CacheService.Instance.StoreObjectAsync(calendarMonth.CalendarItems, cacheKey, CacheDurationInMn.QuartH,
                    $"{nameof(GetCalendarForMonth)}");

                return calendarMonth.CalendarItems;
            }
        return null;
    }
    public async Task<IEnumerable<CalendarItemSdo>> GetCalendarForWeek(DateTime date,
        DayOfWeek firstDayOfWeek,
        CancellationToken ct,bool forceRefresh = false)
    {
        // The key uses the first day the helper returns, so dates yielding the same first day
        // share one entry; if the helper returns nothing, FirstOrDefault gives DateTime.MinValue
        // and the key's date part becomes "01010001".
        var firstDay = CalendarHelper.GetAllDaysOfWeek(date, firstDayOfWeek).FirstOrDefault();

        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CalendarWeekCacheKey, firstDay.ToString("dd") + firstDay.ToString("MM") + firstDay.ToString("yyyy"));

        if (!forceRefresh)
        {
            var cachedWeek = await CacheService.Instance.GetObjectAsync<IEnumerable<CalendarItemSdo>>(cacheKey, $"{nameof(GetCalendarForWeek)}");

            if (cachedWeek != null)
            {
                return cachedWeek;
            }
        }

        // The request sends the original date rather than firstDay, so only the cache key is
        // normalised to the week's first day.
        var requestWeek = new ScheduledPostListInRangeRequest
        {
            Mode = PostSchedulingRequestModeSdo.Week,
            SelectedDate = date.ToUniversalTime(),
            TimeZoneOffsetInMinutes = (int)(TimeZoneInfo.Local.GetUtcOffset(date).TotalMinutes)
        };
        var calendarWeek = await WebApiHttpClient.Instance.GetAsync<CalendarResponse>(
        "/Calendar", ct, queryParams: requestWeek.AsQueryParameters());

        if (calendarWeek != null && calendarWeek.Success)
        {

            await CacheService.Instance.StoreObjectAsync(calendarWeek.CalendarItems, cacheKey, CacheDurationInMn.QuartH,
                $"{nameof(GetCalendarForWeek)}");

            return calendarWeek.CalendarItems;
        }
        return null;
    }
    public async Task<IEnumerable<CalendarItemSdo>> GetCalendarForDay(DateTime date,
        CancellationToken ct, bool forceRefresh = false)
    {

        // Day keys use "dd" + "MM" + "yyyy", so each calendar day has its own entry whatever the
        // time of day in date.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CalendarDayCacheKey, date.ToString("dd") + date.ToString("MM") + date.ToString("yyyy"));

        if (!forceRefresh)
        {
            var cachedDay = await CacheService.Instance.GetObjectAsync<IEnumerable<CalendarItemSdo>>(cacheKey, $"{nameof(GetCalendarForDay)}");

            if (cachedDay != null)
            {
                return cachedDay;
            }
        }

        var requestDay = new ScheduledPostListInRangeRequest
        {
            Mode = PostSchedulingRequestModeSdo.Day,
            SelectedDate = date.ToUniversalTime(),
            TimeZoneOffsetInMinutes = (int)(TimeZoneInfo.Local.GetUtcOffset(date).TotalMinutes)
        };

        var calendarDay = await WebApiHttpClient.Instance.GetAsync<CalendarResponse>(
        "/Calendar", ct, queryParams: requestDay.AsQueryParameters());


        if (calendarDay != null && calendarDay.Success)
        {

            await CacheService.Instance.StoreObjectAsync(calendarDay.CalendarItems, cacheKey, CacheDurationInMn.QuartH,
                $"{nameof(GetCalendarForDay)}");

            return calendarDay.CalendarItems;
        }
        return null;
    }
    
    #endregion
}
