/*
 * Date arithmetic for the application plus a German DevExpress localizer. DateTimeUtilities turns
 * dates into 1-based day numbers counted from 1 January of year 1 and derives day bounds,
 * ISO-style week starts, month ends and Easter Sunday. It also builds a yearly holiday list from
 * fixed dates plus offsets from Easter, and IsHoliday and PreviousWorkDay look dates up in that
 * list by exact equality, so only midnight values match. Many methods catch every exception and
 * return a fallback such as 0, "", "?", a partial list or DateTime.MinValue. SDLocalizer answers
 * the StringIds it knows with German captions and passes all others to the base Localizer.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZallaFen
{
    public class DateTimeUtilities
    {
        /// <summary>
        /// Counts whole days from 1 January of year 1 and adds 1, so that date gives 1 and 2
        /// January of year 1 gives 2. The cast truncates TotalDays, so a time of day never raises
        /// the result: 2 January at 18:00 has TotalDays 1.75 and still gives 2.
        /// </summary>
        public static int ConvertToInt(DateTime date)
        {
            int iResult = 0;
            DateTime dtStart = new DateTime(1, 1, 1);
            TimeSpan sp = date - dtStart;
            iResult = (int)sp.TotalDays + 1;
            return iResult;
        }
        /// <summary>
        /// Adds the time of day to the same 1-based day number as a fraction of 1440 minutes;
        /// seconds and smaller units are dropped. Example: 1 January of year 1 at 12:00 gives 1 +
        /// 720 / 1440 = 1.5, and at 06:30 gives 1 + 390 / 1440 ≈ 1.2708.
        /// </summary>
        public static double ConvertToDouble(DateTime date)
        {
            DateTime dtStart = new DateTime(1, 1, 1);
            TimeSpan sp = date - dtStart;
            int iDays = (int)sp.TotalDays + 1;
            // sp.Hours is the hour part 0..23 of the span, not TotalHours, because the whole days
            // are already counted in iDays.
            int iMinutes = (sp.Hours * 60) + sp.Minutes;
            return DataHandler.CDouble(iDays) + (DataHandler.CDouble(iMinutes) / DataHandler.CDouble(1440));
        }
        /// <summary>
        /// Counterpart of ConvertToDouble, using the same day-plus-minutes formula. The result is a
        /// double: a float near today's day numbers (about 739000) only holds steps of 1/16 day.
        /// </summary>
        public static double ConvertToFloat(DateTime date)
        {
            DateTime dtStart = new DateTime(1, 1, 1);
            TimeSpan sp = date - dtStart;
            int iDays = (int)sp.TotalDays + 1;
            int iMinutes = (sp.Hours * 60) + sp.Minutes;
            return DataHandler.CDouble(iDays) + (DataHandler.CDouble(iMinutes) / DataHandler.CDouble(1440));
        }
        /// <summary>
        /// Adds 23:59:59 to DataHandler.CDateOnly(date). Later moments in that last second, such as
        /// 23:59:59.500, compare greater than the result, so an inclusive check against it excludes
        /// them.
        /// </summary>
        public static DateTime EndOfDay(DateTime date)
        {
            return DataHandler.CDateOnly(date).AddHours(23).AddMinutes(59).AddSeconds(59);
        }
        public static DateTime StartOfDay(DateTime date)
        {
            return DataHandler.CDateOnly(date);
        }
        /// <summary>
        /// Hours during which the time-of-day window dtStart..dtEnd overlaps the window
        /// spanStart..spanEnd, rounded to three decimals. The calendar dates of dtStart and dtEnd
        /// are ignored. Example: 08:00-17:00 against 12:00-12:30 gives start 12:00 and end 12:30,
        /// so 0.5. A window whose end time is earlier than its start, such as 22:00-06:00, never
        /// overlaps and yields 0.
        /// </summary>
        public static double CalculateHours(DateTime dtStart, DateTime dtEnd, TimeSpan spanStart, TimeSpan spanEnd)
        {
            double dblHours = 0d;
            var timeStart = new { start = dtStart.TimeOfDay, end = dtEnd.TimeOfDay };
            var breakTime = new { start = spanStart, end = spanEnd };
            // The query runs over a one-element array only to use let and where. start is the
            // later of the two starts and end the earlier of the two ends, and where removes the
            // row when they do not overlap.
            var result =
                from t in new[] { timeStart }
                let start = timeStart.start < breakTime.start ? breakTime.start : timeStart.start
                let end = timeStart.end < breakTime.end ? timeStart.end : breakTime.end
                where start < end
                select new { start, end };

            // Null here means the where clause removed the only row, so dblHours stays 0.
            if (result.FirstOrDefault() != null)
            {
                TimeSpan ts = result.FirstOrDefault().end.Subtract(result.FirstOrDefault().start);
                dblHours = ts.TotalHours;
            }
            return Math.Round(dblHours, 3);
        }
        /// <summary>
        /// Adds the current hour, minute and second to DataHandler.CDateOnly(date); milliseconds
        /// are not carried over.
        /// </summary>
        public static DateTime AddTimeToDate(DateTime date)
        {
            return DataHandler.CDateOnly(date).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddSeconds(DateTime.Now.Second);
        }
        /// <summary>
        /// Like the one-argument overload, but the hour, minute and second come from time; its date
        /// part and milliseconds are ignored.
        /// </summary>
        public static DateTime AddTimeToDate(DateTime date, DateTime time)
        {
            return DataHandler.CDateOnly(date).AddHours(time.Hour).AddMinutes(time.Minute).AddSeconds(time.Second);
        }
        /// <summary>
        /// Monday of the given week, where week 1 is the week containing 4 January. Example for
        /// 2020: 4 January is a Saturday, so FirstDayOfWeek gives 6 and stepping back 5 days yields
        /// Monday 30 December 2019 as week 1. Week 2 then starts 6 January. week is not
        /// range-checked: week 0 gives the Monday before week 1.
        /// </summary>
        public static DateTime FirstDayOfWeek(int year, int week)
        {
            try
            {
                DateTime dtStart = new DateTime(year, 1, 4);
                int iFirst = FirstDayOfWeek(dtStart);
                // iFirst runs from 1 for Monday to 7 for Sunday, so 1 - iFirst steps back 0 to 6
                // days to reach the Monday of 4 January's week.
                DateTime dtWeekStart = dtStart.AddDays(1 - iFirst);
                return dtWeekStart.AddDays((week - 1) * 7);
            }
            catch
            {
                return new DateTime(0, 0, 0);
            }
        }
        /// <summary>
        /// Returns a weekday index rather than a date, mapping DayOfWeek (Sunday = 0) onto 1 =
        /// Monday .. 7 = Sunday.
        /// </summary>
        public static int FirstDayOfWeek(DateTime date)
        {
            try
            {
                // Sunday gives ((0 + 6) % 7) + 1 = 7, Monday gives ((1 + 6) % 7) + 1 = 1, and
                // Saturday gives 6.
                return (((int)date.DayOfWeek + 6) % 7) + 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// The time of day is dropped; the result is at midnight.
        /// </summary>
        public static DateTime FirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }
        /// <summary>
        /// The first of the next month minus one day yields 28 or 29 for February without any
        /// leap-year check, and 31 December for December because AddMonths rolls into January.
        /// </summary>
        public static DateTime LastDayOfMonth(DateTime date)
        {
            DateTime dtLocal = new DateTime(date.Year, date.Month, 1);
            dtLocal = dtLocal.AddMonths(1);
            return dtLocal.AddDays(-1);
        }
        /// <summary>
        /// ToString("dddd") formats with the current culture, so the weekday name follows the
        /// thread's language setting.
        /// </summary>
        public static string Dayname(DateTime date)
        {
            try
            {
                return date.ToString("dddd");
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Culture-dependent like Dayname, unlike the int overload, which always returns fixed
        /// German names.
        /// </summary>
        public static string Monthname(DateTime date)
        {
            try
            {
                return date.ToString("MMMM");
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Indexed from 1 = January. Any i outside 1..12 raises IndexOutOfRangeException, which is
        /// caught and turned into "?".
        /// </summary>
        public static string Monthname(int i)
        {
            try
            {
                string[] strMonths = { "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli", "August", "September", "Oktober", "November", "Dezember" };
                return strMonths[i - 1];
            }
            catch
            {
                return "?";
            }
        }
        /// <summary>
        /// Three-letter abbreviations with the same 1-based index and "?" fallback as
        /// Monthname(int).
        /// </summary>
        public static string ShortMonthname(int i)
        {
            try
            {
                string[] strMonths = { "Jan", "Feb", "Mar", "Apr", "Mai", "Jun", "Jul", "Aug", "Sep", "Okt", "Nov", "Dez" };
                return strMonths[i - 1];
            }
            catch
            {
                return "?";
            }
        }
        /// <summary>
        /// Compares the full value with DateTime.Today, so the exact-day labels only match dates at
        /// midnight. Yesterday at 10:00 is earlier than Today but equals neither of the two earlier
        /// midnights, so it is reported as "ÜBERFÄLLIG". Any later date beyond the day after
        /// tomorrow, or today with a time part, gives "".
        /// </summary>
        public static string DateComment(DateTime dat)
        {
            //==================================================================
            //  Beschr.:    Vergleicht ein Datum mit dem heutigen Datum und
            //              liefert einen Sprechenden Ausdruck
            //==================================================================
            try
            {
                if (dat.CompareTo(System.DateTime.Today) < 0)
                {
                    if (dat.CompareTo(System.DateTime.Today.AddDays(-1)) == 0)
                    {
                        return "GESTERN";
                    }
                    else
                    {
                        if (dat.CompareTo(System.DateTime.Today.AddDays(-2)) == 0)
                        {
                            return "VORGESTERN";
                        }
                        else
                        {
                            // Every earlier date other than exactly one or two days back lands
                            // here.
                            return "ÜBERFÄLLIG";
                        }
                    }
                }
                else
                {
                    // Reached for dat >= Today; only equality falls through to the else branch and
                    // "HEUTE".
                    if (dat.CompareTo(System.DateTime.Today) > 0)
                    {
                        if (dat.CompareTo(System.DateTime.Today.AddDays(1)) == 0)
                        {
                            return "MORGEN";
                        }
                        else
                        {
                            if (dat.CompareTo(System.DateTime.Today.AddDays(2)) == 0)
                            {
                                return "ÜBERMORGEN";
                            }
                            else
                            {
                                return "";
                            }
                        }
                    }
                    else
                    {
                        return "HEUTE";
                    }
                }
            }
            catch
            {
                return "";
            }
        }
        public static int Week(DateTime dt)
        {
            //==================================================================
            //  Methode:    Week()
            //  Beschr.:    Ermittelt Kalenderwoche für ein vorgegebenes Datum
            //==================================================================
            try
            {
                CultureInfo ci = CultureInfo.CurrentCulture;
                // Uses the current culture's calendar, week rule and first weekday, so the result
                // can differ from the week that FirstDayOfWeek(year, week) assumes. With
                // FirstFourDayWeek and Monday, 31 December 2024 gives 53 here, while its ISO week
                // is week 1 of 2025.
                int iWeek = ci.Calendar.GetWeekOfYear(dt, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);

                return iWeek;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Fixed-date holidays plus movable ones offset from GetEastern's Easter Sunday by +1, +39,
        /// +49, +50 and +60 days; 16 dates in all, each at midnight. Entries can coincide: in 2008
        /// Easter was 23 March and +39 falls on 1 May. Contains is unaffected by the duplicate.
        /// </summary>
        public static List<DateTime> GetHolidays(int Year)
        {
            //==================================================================
            //  Methode:    GetHolidays()
            //  Beschr.:    Liefert die Feiertage des vorgegebenen Jahres
            //==================================================================
            List<DateTime> lstHolidays = new List<DateTime>();
            // Any exception ends the list early, and the dates added so far are still returned.
            // Year 0 makes the first new DateTime throw, so the list comes back empty.
            try
            {
                DateTime dtEastern = GetEastern(Year);
                lstHolidays.Add(new DateTime(Year, 1, 1));		// Neujahr
                lstHolidays.Add(new DateTime(Year, 1, 6));		// h. 3 Könige
                lstHolidays.Add(dtEastern);                     // Ostersonntag
                lstHolidays.Add(dtEastern.AddDays(1));			// Ostermontag
                lstHolidays.Add(new DateTime(Year, 5, 1));		// Maifeiertag
                lstHolidays.Add(dtEastern.AddDays(39));			// Christi Himmelfahrt
                lstHolidays.Add(dtEastern.AddDays(49));			// Pfingstsonntag
                lstHolidays.Add(dtEastern.AddDays(50));			// Pfingstmontag
                lstHolidays.Add(dtEastern.AddDays(60));			// Fronleichnam
                lstHolidays.Add(new DateTime(Year, 8, 15));		// Mariä Himmelfahrt
                lstHolidays.Add(new DateTime(Year, 10, 26));		// Nationalfeiertag
                lstHolidays.Add(new DateTime(Year, 11, 1));		// Allerheiligen
                lstHolidays.Add(new DateTime(Year, 12, 8));		// Mariä Empfägnis
                lstHolidays.Add(new DateTime(Year, 12, 25));		// 1. Weihnachtsfeiertag
                lstHolidays.Add(new DateTime(Year, 12, 26));		// 2. Weihnachtsfeiertag
                lstHolidays.Add(new DateTime(Year, 12, 31));		// Silvester
            }
            catch
            {
            }

            return lstHolidays;
        }
        /// <summary>
        /// Uses the current year of the local clock.
        /// </summary>
        public static DateTime GetEastern()
        {
            return GetEastern(System.DateTime.Now.Year);
        }
        /// <summary>
        /// Gauss's formula with the constants 24 and 5, which hold for Gregorian years 1900 to
        /// 2099. Worked for 2024: a = 10, b = 0, c = 1, d = (190 + 24) % 30 = 4 and e = (0 + 4 + 24
        /// + 5) % 7 = 5, so tag = 31 and the result is 31 March.
        /// </summary>
        public static DateTime GetEastern(int Year)
        {
            //==================================================================
            //  Methode:    GetEastern()
            //  Beschr.:    Liefert das Datum vom Ostersonntag nach dem allgemeinen Gesetz von Gauß
            //==================================================================
            DateTime dtEastern = DateTime.MinValue;
            // A year that DateTime rejects, for example 0, throws inside the try, and the method
            // returns DateTime.MinValue.
            try
            {
                int a, b, c, d, e, tag;  // temporäre Hilfsvariablen

                a = Year % 19;
                b = Year % 4;
                c = Year % 7;

                d = (19 * a + 24) % 30;
                e = ((2 * b) + (4 * c) + (6 * d) + 5) % 7;

                // tag counts March days from 22 March; values above 31 spill into April.
                tag = (22 + d + e);
                if (tag > 31)
                {
                    // Worked for 2025: a = 11, d = 23 and e = 6 give tag = 51, and 51 - 31 = 20
                    // gives 20 April.
                    tag = tag - 31;
                    // Gauss's exceptions: 26 April becomes 19 April, and 25 April becomes 18 April
                    // when d is 28 and a exceeds 10.
                    if (tag == 26)
                    {
                        tag = 19;       // Ausnahmen berücksichtigen
                    }
                    if (tag == 25 && d == 28 && a > 10)
                    {
                        tag = 18;       // ditto
                    }

                    dtEastern = new DateTime(Year, 4, tag);
                }
                else
                {
                    dtEastern = new DateTime(Year, 3, tag);
                }
            }
            catch
            {
            }
            return dtEastern;
        }
        /// <summary>
        /// Nearest earlier day that is neither a weekend day nor in the holiday lists of date.Year
        /// and the year before.
        /// The result is at midnight.
        /// </summary>
        public static DateTime PreviousWorkDay(DateTime date)
        {
            //==================================================================
            //  Methode:    PreviousWorkDay()
            //  Beschr.:    Liefert den letzten Arbeitstag vor dem vorgegebenen Datum zurück.
            //
            //==================================================================
            DateTime dtLocal = new DateTime(date.Year, date.Month, date.Day);
            // The previous year's list is added so the loop can walk back across New Year. From 2
            // January it must skip 1 January and 31 December, both listed, before stopping on 30
            // December if that is a weekday.
            List<DateTime> lstHolidays = GetHolidays(date.Year);
            lstHolidays.AddRange(GetHolidays(date.Year - 1));
            do
            {
                dtLocal = dtLocal.AddDays(-1);
            } while ((IsHoliday(dtLocal, lstHolidays)) || (IsWeekend(dtLocal)));

            return dtLocal;
        }
        /// <summary>
        /// Exact DateTime equality through List.Contains, so a date with any time part never
        /// matches the midnight entries. A null list throws inside the try and yields false.
        /// </summary>
        public static bool IsHoliday(DateTime date, List<DateTime> lstHolidays)
        {
            //==================================================================
            //  Methode:    IsHoliday()
            //  Beschr.:    prüft nach nöglichen Feiertagen
            //==================================================================
            bool blnHoliday = false;
            try
            {
                if (lstHolidays.Contains(date))
                {
                    blnHoliday = true;
                }
            }
            catch
            {
            }

            return blnHoliday;
        }
        /// <summary>
        /// Builds the list for date.Year on every call and matches only midnight values, like the
        /// list overload.
        /// </summary>
        public static bool IsHoliday(DateTime date)
        {
            //==================================================================
            //  Methode:    IsHoliday()
            //  Beschr.:    prüft nach nöglichen Feiertagen
            //==================================================================
            bool blnHoliday = false;
            try
            {
                if (GetHolidays(date.Year).Contains(date))
                {
                    blnHoliday = true;
                }
            }
            catch
            {
            }

            return blnHoliday;
        }
        /// <summary>
        /// Always Saturday and Sunday, independent of the culture's settings.
        /// </summary>
        public static bool IsWeekend(DateTime dtToValidate)
        {
            //==================================================================
            //  Methode:    IsWeekend()
            //  Beschr.:    Prüft ob der übergebene Tag ein Samstag oder Sonntag ist.
            //
            //==================================================================
            if (dtToValidate.DayOfWeek == System.DayOfWeek.Sunday || dtToValidate.DayOfWeek == System.DayOfWeek.Saturday)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Checks hour, minute and second only, so 00:00:00.500 still counts as zero time.
        /// </summary>
        public static bool IsZeroTime(DateTime date)
        {
            bool blnZero = false;

            if (date.Hour == 0 && date.Minute == 0 && date.Second == 0)
            {
                blnZero = true;
            }
            return blnZero;
        }
    }

    /// <summary>
    /// Supplies German captions for DevExpress editor strings. Ids without a translation here
    /// return the base Localizer's text.
    /// </summary>
    public class SDLocalizer : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {
            // The Outlook date filter caption is one pipe-separated string, so it is built by its
            // own method rather than in the switch.
            if (id == StringId.FilterOutlookDateText)
                return CreateFilterOutlookDateText();
            else
            {
                string strText = "";
                switch (id)
                {
                    // XtraMessageBox
                    case StringId.OK:
                    // OK and the message box OK button share one caption.
                    case StringId.XtraMessageBoxOkButtonText:
                        strText = "Ok";
                        break;
                    case StringId.TextEditMenuUndo:
                        strText = "Rückgängig";
                        break;
                    case StringId.TextEditMenuCut:
                        strText = "Ausschneiden";
                        break;
                    case StringId.TextEditMenuCopy:
                        strText = "Kopieren";
                        break;
                    case StringId.TextEditMenuPaste:
                        strText = "Einfügen";
                        break;
                    case StringId.TextEditMenuDelete:
                        strText = "Löschen";
                        break;
                    case StringId.TextEditMenuSelectAll:
                        strText = "Alles markieren";
                        break;
                    case StringId.DateEditToday:           // "Today"
                        strText = "Heute";
                        break;
                    case StringId.DateEditClear:           // "Clear"
                        strText = "Entfernen";
                        break;
                    case StringId.Cancel:
                    // Cancel and the message box Cancel and Abort buttons all show "Abbrechen".
                    case StringId.XtraMessageBoxCancelButtonText:
                    case StringId.XtraMessageBoxAbortButtonText:
                        strText = "Abbrechen";
                        break;
                    case StringId.XtraMessageBoxIgnoreButtonText:
                        strText = "Ignorieren";
                        break;
                    case StringId.XtraMessageBoxNoButtonText:
                        strText = "Nein";
                        break;
                    case StringId.XtraMessageBoxRetryButtonText:
                        strText = "Wiederholen";
                        break;
                    case StringId.XtraMessageBoxYesButtonText:
                        strText = "Ja";
                        break;
                    case StringId.Apply:
                        strText = "Anwenden";
                        break;
                    case StringId.CheckChecked:
                        strText = "Wahr";
                        break;
                    case StringId.CheckUnchecked:
                        strText = "Falsch";
                        break;

                    //ColorEdit
                    case StringId.ColorTabCustom:
                        strText = "Eigene Farben";
                        break;
                    case StringId.ColorTabWeb:
                        strText = "Web";
                        break;
                    case StringId.ColorTabSystem:
                        strText = "System";
                        break;

                    // FilterControl
                    case StringId.FilterToolTipValueType:
                        strText = "Vergleicht den Wert mit einem anderen Datenfeld";
                        break;
                    case StringId.FilterGroupAnd:
                        strText = "Und";
                        break;
                    case StringId.FilterClauseEquals:
                        strText = "entspricht";
                        break;
                    case StringId.FilterClauseDoesNotEqual:
                        strText = "entspricht nicht";
                        break;
                    case StringId.FilterClauseBeginsWith:
                        strText = "beginnt mit";
                        break;
                    case StringId.FilterClauseBetween:
                        strText = "zwischen";
                        break;
                    case StringId.FilterClauseBetweenAnd:
                        strText = "und";
                        break;
                    case StringId.FilterClauseContains:
                        strText = "enthält";
                        break;
                    case StringId.FilterClauseDoesNotContain:
                        strText = "enthält nicht";
                        break;
                    case StringId.FilterClauseEndsWith:
                        strText = "endet mit";
                        break;
                    case StringId.FilterClauseGreater:
                        strText = "größer als";
                        break;
                    case StringId.FilterClauseGreaterOrEqual:
                        strText = "größer oder gleich wie";
                        break;
                    case StringId.FilterClauseIsNotNull:
                        strText = "ist nicht leer";
                        break;
                    case StringId.FilterClauseIsNull:
                        strText = "ist leer";
                        break;
                    case StringId.FilterClauseLess:
                        strText = "kleiner als";
                        break;
                    case StringId.FilterClauseLessOrEqual:
                        strText = "kleiner oder gleich wie";
                        break;
                    case StringId.FilterClauseLike:
                        strText = "wie";
                        break;
                    case StringId.FilterClauseNotBetween:
                        strText = "nicht zwischen";
                        break;
                    case StringId.FilterClauseNotLike:
                        strText = "nicht wie";
                        break;
                    case StringId.FilterEmptyValue:
                        strText = "Eingabe erforderlich";
                        break;
                    case StringId.FilterGroupNotAnd:
                        strText = "Und nicht";
                        break;
                    case StringId.FilterGroupNotOr:
                        strText = "Oder nicht";
                        break;
                    case StringId.FilterGroupOr:
                        strText = "Oder";
                        break;
                    case StringId.FilterMenuConditionAdd:
                        strText = "Bedingung hinzufügen";
                        break;
                    case StringId.FilterMenuRowRemove:
                        strText = "entfernen";
                        break;
                    case StringId.FilterShowAll:
                        strText = "alle anzeigen";
                        break;
                    case StringId.FilterMenuAddNewParameter:
                        strText = "Parameter hinzufügen";
                        break;
                    case StringId.FilterMenuGroupAdd:
                        strText = "Gruppe hinzufügen";
                        break;
                    case StringId.FilterMenuClearAll:
                        strText = "alle entfernen";
                        break;
                    case StringId.FilterClauseAnyOf:
                        strText = "einer von";
                        break;
                    case StringId.FilterClauseNoneOf:
                        strText = "keiner von";
                        break;
                    case StringId.FilterToolTipElementAdd:
                        strText = "Element hinzufügen";
                        break;
                    case StringId.FilterToolTipKeysAdd:
                        strText = "Zeile hinzufügen";
                        break;
                    case StringId.FilterToolTipKeysRemove:
                        strText = "Zeile entfernen";
                        break;
                    case StringId.FilterToolTipNodeAdd:
                        strText = "fügt eine neue Bedingung zu der aktuellen Gruppe hinzu";
                        break;
                    case StringId.FilterToolTipNodeRemove:
                        strText = "löscht die aktuelle Zeile";
                        break;
                    case StringId.FilterEmptyEnter:
                        strText = "Wert hier eintragen";
                        break;
                    case StringId.FilterDateTimeConstantMenuCaption:
                        strText = "Datumsfilter";
                        break;
                    case StringId.FilterDateTimeOperatorMenuCaption:
                        strText = "Zeitfilter";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeYesterday:
                        strText = "Gestern";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeTwoWeeksAway:
                        strText = "In zwei Wochen";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeTomorrow:
                        strText = "Morgen";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeToday:
                        strText = "Heute";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisYear:
                        strText = "Dieses Jahr";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisWeek:
                        strText = "Diese Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeThisMonth:
                        strText = "Diesen Monat";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeNow:
                        strText = "Jetzt";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextYear:
                        strText = "Nächstes Jahr";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextWeek:
                        strText = "Nächste Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeNextMonth:
                        strText = "Nächsten Monat";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeLastWeek:
                        strText = "Letzte Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionLocalDateTimeDayAfterTomorrow:
                        strText = "Übermorgen";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalYesterday:
                        strText = "Gestern";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow:
                        strText = "Morgen";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalToday:
                        strText = "Heute";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear:
                        strText = "Vor diesem Jahr";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek:
                        strText = "Nächste Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear:
                        strText = "Später in diesem Jahr";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek:
                        strText = "Später in dieser Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth:
                        strText = "Später in diesem Monat";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek:
                        strText = "Letzte Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear:
                        strText = "Früher in diesem Jahr";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek:
                        strText = "Früher in dieser Woche";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth:
                        strText = "Früher in diesem Monat";
                        break;
                    case StringId.FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear:
                        strText = "Nach diesem Jahr";
                        break;
                    // The calculator keys keep their symbols; only the back key gets a German
                    // label.
                    case StringId.CalcButtonBack:
                        strText = "Entf";
                        break;
                    case StringId.CalcButtonC:
                        strText = "C";
                        break;
                    case StringId.CalcButtonMC:
                        strText = "MC";
                        break;
                    case StringId.CalcButtonCE:
                        strText = "CE";
                        break;
                    case StringId.CalcButtonSqrt:
                        strText = " √ ";
                        break;
                    case StringId.CalcButtonMx:
                        strText = "M+";
                        break;
                    case StringId.CalcButtonMS:
                        strText = "MS";
                        break;
                    case StringId.CalcButtonMR:
                        strText = "MR";
                        break;
                    default:
                        strText = "";
                        break;
                }

                // An empty strText means no translation in the switch, so an id cannot be mapped
                // to "" here; such ids go to the base class.
                if (strText != "")
                {
                    return strText;
                }
            }
            return base.GetLocalizedString(id);
        }
        /// <summary>
        /// Fifteen captions joined by '|' with no trailing separator. Entries are told apart only
        /// by their position in the string.
        /// </summary>
        private string CreateFilterOutlookDateText()
        {
            return "Alle anzeigen|" + "Nach einem bestimmten Datum filtern:|" +
                "Nach diesem Jahr|" + "Später in diesem Jahr|" + "Später in diesem Monat|" + "Nächste Woche|" + "Später in dieser Woche|" + "Morgen|" +
                "Heute|" + "Gestern|" + "Früher in dieser Woche|" + "Letzte Woche|" +
                "Früher in diesem Monat|" + "Früher in diesem Jahr|" + "Vor diesem Jahr";
        }
    }
}
