using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalvoLia
{
    public enum RecurrenceType { Daily, Weekly, Monthly, Yearly }
    public enum DailyRegenType { OnEveryXDays, OnEveryWeekday }
    public enum WeeklyRegenType { OnEveryXWeeks }
    public enum MonthlyRegenType { OnSpecificDate, OnCustomDateFormat }
    public enum YearlyRegenType { OnSpecificDate, OnCustomDateFormat }
    // The orders follow the dialog's combo lists, whose indices are cast to these enums.
    public enum MonthlySpecificDatePartOne { First, Second, Third, Fourth, Last }
    public enum MonthlySpecificDatePartTwo { Day, Weekday, WeekendDay, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
    public enum YearlySpecificDatePartOne { First, Second, Third, Fourth, Last }
    public enum YearlySpecificDatePartTwo { Day, Weekday, WeekendDay, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
    public enum YearlySpecificDatePartThree { January = 1, February, March, April, May, June, July, August, September, October, November, December }

    public class SelectedDayOfWeekValues
    {
        public bool Sunday { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }

        // Bit n stands for DayOfWeek n (Sunday = bit 0).
        internal int Mask
        {
            get
            {
                return (Sunday ? 1 : 0) | (Monday ? 2 : 0) | (Tuesday ? 4 : 0) | (Wednesday ? 8 : 0) | (Thursday ? 16 : 0) | (Friday ? 32 : 0) | (Saturday ? 64 : 0);
            }
            set
            {
                Sunday = (value & 1) != 0; Monday = (value & 2) != 0; Tuesday = (value & 4) != 0; Wednesday = (value & 8) != 0;
                Thursday = (value & 16) != 0; Friday = (value & 32) != 0; Saturday = (value & 64) != 0;
            }
        }
    }

    /// <summary>
    /// One series: its pattern and its end (an end date or a number of occurrences). SeriesInfo is the short text
    /// stored in tblDocs.RecurrenceInfo (VARCHAR(50)): type|start|end|count|regen type|a|b|c|adjustment,
    /// e.g. "W|20240101||10|0|2|42|0|0" = every 2 weeks on Monday, Wednesday and Friday, 10 times from 1.1.2024.
    /// </summary>
    public class RecurrenceInfo
    {
        private const int cMaxDates = 100000;
        // a, b, c hold the pattern values: Daily X days; Weekly X weeks, day mask; Monthly day or part one, part two,
        // X months; Yearly day or part one, month or part two, part three.
        private int miA = 1, miB, miC, miRegen;

        public RecurrenceType RecurrenceType { get; private set; }
        public DateTime StartDate { get; private set; } = DateTime.Today;
        public DateTime? EndDate { get; private set; }
        public bool HasEndDate { get { return EndDate.HasValue; } }
        public int NumberOfOccurrences { get; private set; }
        public int AdjustmentValue { get; private set; }

        public DailyRegenType DailyRegenType { get { return (DailyRegenType)miRegen; } }
        public int DailyRegenEveryXDays { get { return miA; } }
        public WeeklyRegenType WeeklyRegenType { get { return WeeklyRegenType.OnEveryXWeeks; } }
        public int WeeklyRegenEveryXWeeks { get { return miA; } }
        public SelectedDayOfWeekValues WeeklySelectedDays { get { return new SelectedDayOfWeekValues { Mask = miB }; } }
        public MonthlyRegenType MonthlyRegenType { get { return (MonthlyRegenType)miRegen; } }
        public int MonthlyRegenerateOnSpecificDateDayValue { get { return miA; } }
        public int MonthlyRegenEveryXMonths { get { return MonthlyRegenType == MonthlyRegenType.OnSpecificDate ? miB : miC; } }
        public MonthlySpecificDatePartOne MonthlySpecificDatePartOne { get { return MonthlyRegenType == MonthlyRegenType.OnCustomDateFormat ? (MonthlySpecificDatePartOne)miA : 0; } }
        public MonthlySpecificDatePartTwo MonthlySpecificDatePartTwo { get { return MonthlyRegenType == MonthlyRegenType.OnCustomDateFormat ? (MonthlySpecificDatePartTwo)miB : 0; } }
        public YearlyRegenType YearlyRegenType { get { return (YearlyRegenType)miRegen; } }
        public int SpecificDateDayValue { get { return YearlyRegenType == YearlyRegenType.OnSpecificDate ? miA : 1; } }
        public int SpecificDateMonthValue { get { return YearlyRegenType == YearlyRegenType.OnSpecificDate ? miB : 1; } }
        public YearlySpecificDatePartOne YearlySpecificDatePartOne { get { return YearlyRegenType == YearlyRegenType.OnCustomDateFormat ? (YearlySpecificDatePartOne)miA : 0; } }
        public YearlySpecificDatePartTwo YearlySpecificDatePartTwo { get { return YearlyRegenType == YearlyRegenType.OnCustomDateFormat ? (YearlySpecificDatePartTwo)miB : 0; } }
        public YearlySpecificDatePartThree YearlySpecificDatePartThree { get { return YearlyRegenType == YearlyRegenType.OnCustomDateFormat ? (YearlySpecificDatePartThree)miC : YearlySpecificDatePartThree.January; } }

        public void SetRecurrenceType(RecurrenceType type) { RecurrenceType = type; }
        public void SetStartDate(DateTime start) { StartDate = start.Date; }
        public void SetNumberOfOccurrences(int count) { NumberOfOccurrences = count; }
        public void SetAdjustmentValue(int days) { AdjustmentValue = days; }
        public void SetDailyRegenEveryXDays(int days) { miA = days; }
        public void SetDailyRegenType(DailyRegenType type) { miRegen = (int)type; }

        internal void SetEndDate(DateTime? end) { EndDate = end.HasValue ? end.Value.Date : (DateTime?)null; }

        internal void SetPattern(RecurrenceType type, int regen, int a, int b, int c)
        {
            // Zero steps, no weekday or a day/month out of range would never give a date.
            bool bad;
            switch (type)
            {
                case RecurrenceType.Daily:
                    bad = a < 1;
                    break;
                case RecurrenceType.Weekly:
                    bad = a < 1 || (b & 127) == 0;
                    break;
                case RecurrenceType.Monthly:
                    bad = regen == 0 ? a < 1 || a > 31 || b < 1 : a < 0 || a > 4 || b < 0 || b > 9 || c < 1;
                    break;
                default:
                    bad = regen == 0 ? a < 1 || a > 31 || b < 1 || b > 12 : a < 0 || a > 4 || b < 0 || b > 9 || c < 1 || c > 12;
                    break;
            }
            if (bad)
                throw new ArgumentException("Ungültige Werte für die Terminserie !");
            RecurrenceType = type;
            miRegen = regen;
            miA = a;
            miB = b;
            miC = c;
        }

        // Separated by ';', as the documents carry their fields in '|'-delimited ParamStrings.
        public string SeriesInfo
        {
            get
            {
                return string.Join(";", "DWMY"[(int)RecurrenceType].ToString(), StartDate.ToString("yyyyMMdd"), HasEndDate ? EndDate.Value.ToString("yyyyMMdd") : "",
                    NumberOfOccurrences.ToString(), miRegen.ToString(), miA.ToString(), miB.ToString(), miC.ToString(), AdjustmentValue.ToString());
            }
        }

        internal static RecurrenceInfo Parse(string seriesInfo)
        {
            string[] p = (seriesInfo ?? "").Split(';');
            int type = p[0].Length == 1 ? "DWMY".IndexOf(p[0]) : -1;
            if (p.Length != 9 || type < 0)
                throw new FormatException("Keine gültige Terminserie: " + seriesInfo);
            RecurrenceInfo info = new RecurrenceInfo();
            info.StartDate = DateTime.ParseExact(p[1], "yyyyMMdd", CultureInfo.InvariantCulture);
            if (p[2].Length > 0)
                info.EndDate = DateTime.ParseExact(p[2], "yyyyMMdd", CultureInfo.InvariantCulture);
            info.NumberOfOccurrences = int.Parse(p[3]);
            info.SetPattern((RecurrenceType)type, int.Parse(p[4]), int.Parse(p[5]), int.Parse(p[6]), int.Parse(p[7]));
            info.AdjustmentValue = int.Parse(p[8]);
            return info;
        }

        /// <summary>
        /// The dates of the series in order, stopped by its end date or number of occurrences.
        /// </summary>
        internal IEnumerable<DateTime> Dates()
        {
            int n = 0;
            foreach (DateTime d in PatternDates())
            {
                if (HasEndDate && d > EndDate.Value || NumberOfOccurrences > 0 && n >= NumberOfOccurrences || ++n > cMaxDates)
                    yield break;
                yield return d;
            }
        }

        private IEnumerable<DateTime> PatternDates()
        {
            DateTime s = StartDate;
            switch (RecurrenceType)
            {
                case RecurrenceType.Daily:
                    for (DateTime d = s; ; d = d.AddDays(DailyRegenType == DailyRegenType.OnEveryXDays ? miA : 1))
                        if (DailyRegenType == DailyRegenType.OnEveryXDays || d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                            yield return d;
                case RecurrenceType.Weekly:
                    // Weeks start on Monday; every X-th week counted from the week of the start date.
                    for (DateTime w = s.AddDays(-(((int)s.DayOfWeek + 6) % 7)); ; w = w.AddDays(7 * miA))
                        for (int i = 0; i < 7; i++)
                            if (w.AddDays(i) >= s && (miB & (1 << (int)w.AddDays(i).DayOfWeek)) != 0)
                                yield return w.AddDays(i);
                case RecurrenceType.Monthly:
                    for (DateTime m = new DateTime(s.Year, s.Month, 1); ; m = m.AddMonths(MonthlyRegenEveryXMonths))
                    {
                        DateTime d = MonthlyRegenType == MonthlyRegenType.OnSpecificDate ? DayInMonth(m, miA) : NthDay(m, miA, miB).AddDays(AdjustmentValue);
                        if (d >= s)
                            yield return d;
                    }
                default:
                    for (int y = s.Year; ; y++)
                    {
                        DateTime d = YearlyRegenType == YearlyRegenType.OnSpecificDate ? DayInMonth(new DateTime(y, miB, 1), miA) : NthDay(new DateTime(y, miC, 1), miA, miB).AddDays(AdjustmentValue);
                        if (d >= s)
                            yield return d;
                    }
            }
        }

        // A day past the month's end falls on its last day (31 in February is the 28th or 29th).
        private static DateTime DayInMonth(DateTime month, int day)
        {
            return month.AddDays(Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)) - 1);
        }

        // The first..fourth or last day of the month that is a day, a weekday (Mon-Fri), a weekend day or the given day of the week.
        private static DateTime NthDay(DateTime month, int partOne, int partTwo)
        {
            List<DateTime> days = new List<DateTime>();
            for (DateTime d = month; d.Month == month.Month; d = d.AddDays(1))
            {
                bool weekend = d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday;
                if (partTwo == 0 || partTwo == 1 && !weekend || partTwo == 2 && weekend || partTwo > 2 && (int)d.DayOfWeek == partTwo - 3)
                    days.Add(d);
            }
            return partOne >= 4 ? days[days.Count - 1] : days[partOne];
        }
    }

    public class RecurrenceValues
    {
        private readonly RecurrenceInfo mInfo;

        internal RecurrenceValues(RecurrenceInfo info)
        {
            mInfo = info;
            Values = new List<DateTime>(info.Dates());
        }

        public List<DateTime> Values { get; private set; }

        public string GetSeriesInfo()
        {
            return mInfo.SeriesInfo;
        }
    }

    /// <summary>
    /// Common part of the settings: start and end of the series (an end date or a number of occurrences).
    /// </summary>
    public abstract class RecurrenceSettings
    {
        protected RecurrenceInfo mInfo = new RecurrenceInfo();

        protected RecurrenceSettings(DateTime startDate, int numberOfOccurrences)
        {
            mInfo.SetStartDate(startDate);
            mInfo.SetNumberOfOccurrences(numberOfOccurrences);
        }

        protected RecurrenceSettings(DateTime startDate, DateTime endDate)
        {
            mInfo.SetStartDate(startDate);
            mInfo.SetEndDate(endDate);
        }

        public int AdjustmentValue
        {
            get { return mInfo.AdjustmentValue; }
            set { mInfo.SetAdjustmentValue(value); }
        }

        protected RecurrenceValues Values(RecurrenceType type, int regen, int a, int b, int c)
        {
            mInfo.SetPattern(type, regen, a, b, c);
            return new RecurrenceValues(mInfo);
        }
    }

    public class DailyRecurrenceSettings : RecurrenceSettings
    {
        public DailyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }
        public DailyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }

        public RecurrenceValues GetValues(int everyXDays)
        {
            return GetValues(everyXDays, DailyRegenType.OnEveryXDays);
        }

        public RecurrenceValues GetValues(int everyXDays, DailyRegenType regenType)
        {
            return Values(RecurrenceType.Daily, (int)regenType, everyXDays, 0, 0);
        }
    }

    public class WeeklyRecurrenceSettings : RecurrenceSettings
    {
        public WeeklyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }
        public WeeklyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }

        public RecurrenceValues GetValues(int everyXWeeks, SelectedDayOfWeekValues selectedDays)
        {
            return Values(RecurrenceType.Weekly, 0, everyXWeeks, selectedDays.Mask, 0);
        }
    }

    public class MonthlyRecurrenceSettings : RecurrenceSettings
    {
        public MonthlyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }
        public MonthlyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }

        // Day dayOfMonth of every X-th month.
        public RecurrenceValues GetValues(int dayOfMonth, int everyXMonths)
        {
            return Values(RecurrenceType.Monthly, (int)MonthlyRegenType.OnSpecificDate, dayOfMonth, everyXMonths, 0);
        }

        // E.g. the last Friday of every X-th month, moved by AdjustmentValue days.
        public RecurrenceValues GetValues(MonthlySpecificDatePartOne partOne, MonthlySpecificDatePartTwo partTwo, int everyXMonths)
        {
            return Values(RecurrenceType.Monthly, (int)MonthlyRegenType.OnCustomDateFormat, (int)partOne, (int)partTwo, everyXMonths);
        }
    }

    public class YearlyRecurrenceSettings : RecurrenceSettings
    {
        public YearlyRecurrenceSettings(DateTime startDate, int numberOfOccurrences) : base(startDate, numberOfOccurrences) { }
        public YearlyRecurrenceSettings(DateTime startDate, DateTime endDate) : base(startDate, endDate) { }

        // Every year on day dayOfMonth of month (1-12).
        public RecurrenceValues GetValues(int dayOfMonth, int month)
        {
            return Values(RecurrenceType.Yearly, (int)YearlyRegenType.OnSpecificDate, dayOfMonth, month, 0);
        }

        // E.g. every year on the first Monday of March, moved by AdjustmentValue days.
        public RecurrenceValues GetValues(YearlySpecificDatePartOne partOne, YearlySpecificDatePartTwo partTwo, YearlySpecificDatePartThree partThree)
        {
            return Values(RecurrenceType.Yearly, (int)YearlyRegenType.OnCustomDateFormat, (int)partOne, (int)partTwo, (int)partThree);
        }
    }

    public static class RecurrenceHelper
    {
        public static RecurrenceInfo GetFriendlySeriesInfo(string seriesInfo)
        {
            return RecurrenceInfo.Parse(seriesInfo);
        }

        public static RecurrenceValues GetRecurrenceValues(string seriesInfo)
        {
            return new RecurrenceValues(RecurrenceInfo.Parse(seriesInfo));
        }

        /// <summary>
        /// The first date of the series after the day of lastDate; throws when the series has no further date.
        /// </summary>
        public static DateTime GetNextDate(DateTime lastDate, string seriesInfo)
        {
            foreach (DateTime d in RecurrenceInfo.Parse(seriesInfo).Dates())
                if (d > lastDate.Date)
                    return d;
            throw new InvalidOperationException("Die Terminserie hat keine weiteren Termine !");
        }
    }
}
