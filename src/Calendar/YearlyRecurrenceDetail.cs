using System;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// This class implement the yearly recurrence detail calculation.
    /// </summary>
    public class YearlyRecurrenceDetail : MonthlyRecurrenceDetail
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recurrence"></param>
        public YearlyRecurrenceDetail(Recurrence recurrence) : base(recurrence)
        {
        }

        /// <summary>
        /// Get the day based on the weekOfMonth, dayOfWeek and monthOfYear and year.
        /// </summary>
        /// <param name="startDate">start point to calculate out next day based on the existing pattern</param>
        /// <param name="includeStartDate"> default false</param>
        /// <returns></returns>
        public override DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false)
        {
            var start = startDate.Date;
            if (!includeStartDate)
            {
                // Unlike the weekly rule, this step has no overflow check, so a startDate of
                // DateTime.MaxValue with includeStartDate false throws.
                start = start.AddDays(1);
            }

            int day;
            DateTime result;
            if (m_recurrence.WeekOfMonth == WeekOfMonth.None)
            { 
                // The day is clamped to the length of the month. For example, DayOfMonth 31 in a
                // 30-day month gives the 30th, and 29 February becomes the 28th in a non-leap
                // year.
                day = Math.Min(m_recurrence.DayOfMonth, DateTime.DaysInMonth(start.Year, m_recurrence.MonthOfYear));
                result = new DateTime(start.Year, m_recurrence.MonthOfYear, day);
                // If this year's date is already past, the search jumps Periodicity years ahead.
                if (result >= start)
                {
                    return result;
                }

                // Don't convert it to date, it doesn't make sense.
                if (start.Year + m_recurrence.Periodicity > DateTime.MaxValue.Year)
                {
                    return null;
                }

                // The clamp is done again because leap years can differ between the current year
                // and the target year.
                day = Math.Min(m_recurrence.DayOfMonth, DateTime.DaysInMonth(start.Year + m_recurrence.Periodicity,m_recurrence.MonthOfYear));
                result = new DateTime(start.Year + m_recurrence.Periodicity, m_recurrence.MonthOfYear, day);
                return result;
            }

            // When a week-of-month pattern is set, the day is found by the inherited monthly rule,
            // applied to the first day of the chosen month.
            var startDayOfCurrentMonth = new DateTime(start.Year, m_recurrence.MonthOfYear, 1);
            var dayOfCurrentMonth = GetConsistentDayInCurrentMonth(startDayOfCurrentMonth);
            if (dayOfCurrentMonth >= start)
            {
                return dayOfCurrentMonth;
            }

            // DateTime cannot go past year 9999, so null means there is no further occurrence.
            if (start.Year + m_recurrence.Periodicity > DateTime.MaxValue.Year)
            {
                return null;
            }

            startDayOfCurrentMonth = new DateTime(start.Year + m_recurrence.Periodicity, m_recurrence.MonthOfYear, 1);
            dayOfCurrentMonth = GetConsistentDayInCurrentMonth(startDayOfCurrentMonth);
            return dayOfCurrentMonth;
        }

    }
}
