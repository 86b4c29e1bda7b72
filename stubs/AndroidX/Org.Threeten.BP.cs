// Stands in for ThreeTenBP (Org.Threeten.BP, .Format) and ThreeTenABP (Com.Jakewharton.Threetenabp):
// dates without time zone, year-months, days of week and pattern formatting, worked out with .NET's
// own DateOnly and DateTime.
using System.Globalization;

namespace Org.Threeten.BP
{
    public interface ITemporalAccessor { DateTime ToDateTime(); }

    public sealed class DayOfWeek : Java.Lang.Object
    {
        static readonly DayOfWeek[] Days = Enumerable.Range(1, 7).Select(v => new DayOfWeek(v)).ToArray();
        DayOfWeek(int value) { Value = value; }

        public static DayOfWeek Monday => Days[0];
        public static DayOfWeek Tuesday => Days[1];
        public static DayOfWeek Wednesday => Days[2];
        public static DayOfWeek Thursday => Days[3];
        public static DayOfWeek Friday => Days[4];
        public static DayOfWeek Saturday => Days[5];
        public static DayOfWeek Sunday => Days[6];

        /// <summary>1 is Monday, 7 is Sunday.</summary>
        public int Value { get; }
        /// <summary>
        /// Out-of-range values throw ArgumentOutOfRangeException here, not ThreeTenBP's
        /// DateTimeException.
        /// </summary>
        public static DayOfWeek Of(int dayOfWeek) => dayOfWeek is >= 1 and <= 7 ? Days[dayOfWeek - 1] : throw new ArgumentOutOfRangeException(nameof(dayOfWeek), "Invalid value for DayOfWeek: " + dayOfWeek);
        public static DayOfWeek[] Values() => (DayOfWeek[])Days.Clone();
        public string Name() => ((System.DayOfWeek)(Value % 7)).ToString().ToUpperInvariant();
        public override string ToString() => Name();
    }

    public sealed class LocalDate : Java.Lang.Object, ITemporalAccessor
    {
        readonly DateOnly _date;
        LocalDate(DateOnly date) { _date = date; }

        public static LocalDate Now() => new LocalDate(DateOnly.FromDateTime(DateTime.Now));
        /// <summary>
        /// Years are limited to DateOnly's 1 to 9999, and a bad date throws
        /// ArgumentOutOfRangeException rather than DateTimeException.
        /// </summary>
        public static LocalDate Of(int year, int month, int dayOfMonth) => new LocalDate(new DateOnly(year, month, dayOfMonth));

        public int Year => _date.Year;
        public int MonthValue => _date.Month;
        public int DayOfMonth => _date.Day;
        public DayOfWeek DayOfWeek => DayOfWeek.Of(_date.DayOfWeek == System.DayOfWeek.Sunday ? 7 : (int)_date.DayOfWeek);

        public LocalDate PlusDays(long days) => new LocalDate(_date.AddDays((int)days));
        public LocalDate MinusDays(long days) => PlusDays(-days);
        public LocalDate PlusMonths(long months) => new LocalDate(_date.AddMonths((int)months));
        public LocalDate MinusMonths(long months) => PlusMonths(-months);

        public bool IsAfter(LocalDate other) => _date > other._date;
        public bool IsBefore(LocalDate other) => _date < other._date;

        public override bool Equals(Java.Lang.Object obj) => obj is LocalDate d && d._date == _date;
        public override int JavaHashCode() => _date.GetHashCode();
        public override string ToString() => _date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        public DateTime ToDateTime() => _date.ToDateTime(TimeOnly.MinValue);
    }

    public sealed class YearMonth : Java.Lang.Object, ITemporalAccessor
    {
        YearMonth(int year, int month) { Year = year; MonthValue = month; }

        public static YearMonth Now() => From(DateTime.Now);
        /// <summary>
        /// Only the month is checked here; a year outside 1 to 9999 passes and fails later, when a
        /// DateTime is built from it.
        /// </summary>
        public static YearMonth Of(int year, int month) => month is >= 1 and <= 12 ? new YearMonth(year, month) : throw new ArgumentOutOfRangeException(nameof(month));
        static YearMonth From(DateTime date) => new YearMonth(date.Year, date.Month);

        public int Year { get; }
        public int MonthValue { get; }
        int LengthOfMonth() => DateTime.DaysInMonth(Year, MonthValue);

        public YearMonth PlusMonths(long months) => From(new DateTime(Year, MonthValue, 1).AddMonths((int)months));
        public YearMonth MinusMonths(long months) => PlusMonths(-months);
        public LocalDate AtDay(int dayOfMonth) => LocalDate.Of(Year, MonthValue, dayOfMonth);
        public LocalDate AtEndOfMonth() => LocalDate.Of(Year, MonthValue, LengthOfMonth());
        public bool IsAfter(YearMonth other) => CompareTo(other) > 0;
        public bool IsBefore(YearMonth other) => CompareTo(other) < 0;
        int CompareTo(YearMonth other) => (Year * 12 + MonthValue).CompareTo(other.Year * 12 + other.MonthValue);

        public override bool Equals(Java.Lang.Object obj) => obj is YearMonth m && m.Year == Year && m.MonthValue == MonthValue;
        public override int JavaHashCode() => Year ^ (MonthValue << 27);
        public override string ToString() => $"{Year:D4}-{MonthValue:D2}";
        public DateTime ToDateTime() => new DateTime(Year, MonthValue, 1);
    }
}

namespace Org.Threeten.BP.Format
{
    public sealed class DateTimeFormatter : Java.Lang.Object
    {
        readonly string _pattern;
        readonly CultureInfo _culture;
        DateTimeFormatter(string pattern, CultureInfo culture) { _pattern = pattern; _culture = culture; }

        /// <summary>The pattern letters the app uses (y, M, d, E, H, m, s) read as .NET's; quoted text stays as it is.</summary>
        public static DateTimeFormatter OfPattern(string pattern) => new DateTimeFormatter(pattern.Replace("EEEE", "dddd").Replace("EEE", "ddd"), CultureInfo.CurrentCulture);
        /// <summary>
        /// A one-letter pattern is a .NET standard format, so "d" gives the short date rather than
        /// ThreeTenBP's day of month; time letters on a LocalDate give midnight here instead of
        /// throwing.
        /// </summary>
        public string Format(ITemporalAccessor temporal) => temporal.ToDateTime().ToString(_pattern, _culture);
    }
}

namespace Com.Jakewharton.Threetenabp
{
    public sealed class AndroidThreeTen : Java.Lang.Object
    {
        /// <summary>Time-zone data comes with .NET here, so there is nothing to load.</summary>
        public static void Init(Android.Content.Context context) { }
    }
}
