/*
 * Computes the next date of a monthly series set by a shared Recurrence, either on a fixed day of
 * the month or on the first to fourth or last matching weekday. GetNextRecurrenceDate picks a
 * candidate month from the start date. It then steps forward month by month until that month's
 * distance from the series StartTime is a multiple of Periodicity, and only then fixes the day.
 * Weekday modes find the day through GetConsistentDayInCurrentMonth's scans, and null is returned
 * rather than stepping past the end of the DateTime range.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    public class MonthlyRecurrenceDetail : IRecurrenceDetail
    {
        /// <summary>
        /// Series settings read on every call; the reference is held, not a copy, so later changes
        /// to the Recurrence show in later results.
        /// </summary>
        protected readonly Recurrence m_recurrence;

        public MonthlyRecurrenceDetail(Recurrence recurrence)
        {
            m_recurrence = recurrence;
        }

        /// <summary>
        /// Without includeStartDate the result always lies in a later month than startDate, because
        /// both modes jump to the next month first; with it, startDate's own month can qualify.
        /// </summary>
        public virtual DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false)
        {
            DateTime firstDateOfCurrentMonth;
            if (m_recurrence.WeekOfMonth == WeekOfMonth.None)
            {
                // The current month qualifies only when includeStartDate is set and the chosen day
                // has not passed: a start on the 12th with DayOfMonth 15 stays in this month, a
                // start on the 20th moves on.
                if (!includeStartDate || startDate.Day > m_recurrence.DayOfMonth)
                {
                    // Stopping 31 days short of DateTime.MaxValue keeps AddMonths from throwing
                    // ArgumentOutOfRangeException; the caller gets null instead.
                    if (DateTime.MaxValue - startDate.Date < TimeSpan.FromDays(31))
                        return null;
                    firstDateOfCurrentMonth = startDate.AddMonths(1);
                    firstDateOfCurrentMonth = new DateTime(firstDateOfCurrentMonth.Year, firstDateOfCurrentMonth.Month, 1);
                }
                else
                {
                    firstDateOfCurrentMonth = new DateTime(startDate.Year, startDate.Month, 1);
                }
            }
            else
            {
                if (!includeStartDate)
                {
                    if (DateTime.MaxValue - startDate.Date < TimeSpan.FromDays(31))
                        return null;
                    firstDateOfCurrentMonth = startDate.AddMonths(1);
                    firstDateOfCurrentMonth = new DateTime(firstDateOfCurrentMonth.Year, firstDateOfCurrentMonth.Month, 1);
                }
                else
                {
                    firstDateOfCurrentMonth = new DateTime(startDate.Year, startDate.Month, 1);
                    // In weekday mode the current month only counts if its chosen weekday is not
                    // before startDate's day.
                    DateTime day = GetConsistentDayInCurrentMonth(firstDateOfCurrentMonth);
                    if (day >= startDate.Date)
                    {
                        // The candidate now holds the weekday itself rather than the 1st; later
                        // steps use only its year and month.
                        firstDateOfCurrentMonth = day;
                    }
                    else
                    {
                        firstDateOfCurrentMonth = startDate.AddMonths(1);
                        firstDateOfCurrentMonth = new DateTime(firstDateOfCurrentMonth.Year, firstDateOfCurrentMonth.Month, 1);
                    }
                }
            }

            // Days are ignored here. With a StartTime in January and Periodicity 2, a candidate in
            // April gives distance 3, 3 % 2 is 1, so the loop moves to May (4). A Periodicity of 0
            // makes the % throw DivideByZeroException.
            int periodOfEachOccurrence = GetMonthDistance(m_recurrence.StartTime, firstDateOfCurrentMonth);
            while ((periodOfEachOccurrence % m_recurrence.Periodicity) != 0)
            {
                if (DateTime.MaxValue - firstDateOfCurrentMonth < TimeSpan.FromDays(31))
                    return null;
                firstDateOfCurrentMonth = firstDateOfCurrentMonth.AddMonths(1);
                periodOfEachOccurrence = GetMonthDistance(m_recurrence.StartTime, firstDateOfCurrentMonth);
            }

            DateTime result;
            if (m_recurrence.WeekOfMonth == WeekOfMonth.None)
            {
                // Clamps to the month's length, so DayOfMonth 31 gives 30 April, or 28 February in
                // a common year.
                int day = Math.Min(DateTime.DaysInMonth(firstDateOfCurrentMonth.Year, firstDateOfCurrentMonth.Month), m_recurrence.DayOfMonth);
                result = new DateTime(firstDateOfCurrentMonth.Year, firstDateOfCurrentMonth.Month, day);
            }
            else
            {
                result = GetConsistentDayInCurrentMonth(firstDateOfCurrentMonth);
            }
            
            return result;
        }

        /// <summary>
        /// Counts by year and month only, so 31 January to 1 February is 1; the result is negative
        /// when endDate's month is earlier.
        /// </summary>
        private static int GetMonthDistance(DateTime startDate, DateTime endDate)
        {
            int monthDistance = (endDate.Year - startDate.Year) * 12;
            monthDistance += endDate.Month - startDate.Month;
            return monthDistance;
        }
        
        /// <summary>
        /// Ignores startDate's day. The first match on or after the 1st is found, then Second to
        /// Fourth step to the next match one to three times, and Last scans back from the month's
        /// end. WeekOfMonth.None reaches the default and throws.
        /// </summary>
        protected DateTime GetConsistentDayInCurrentMonth(DateTime startDate)
        {
            DateTime firstDateOfCurrentMonth = new DateTime(startDate.Year, startDate.Month, 1);
            DateTime recurrenceDate = GetValidDateOfDayOfWeek(firstDateOfCurrentMonth, m_recurrence.DayOfWeek, true);
            switch (m_recurrence.WeekOfMonth)
            {
                case WeekOfMonth.First:
                    firstDateOfCurrentMonth = recurrenceDate;
                    break;

                case WeekOfMonth.Second:
                    firstDateOfCurrentMonth = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    break;

                case WeekOfMonth.Third:
                    recurrenceDate = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    recurrenceDate = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    firstDateOfCurrentMonth = recurrenceDate;
                    break;

                case WeekOfMonth.Fourth:
                    recurrenceDate = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    recurrenceDate = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    recurrenceDate = GetValidDateOfDayOfWeek(recurrenceDate, m_recurrence.DayOfWeek, false);
                    firstDateOfCurrentMonth = recurrenceDate;
                    break;

                case WeekOfMonth.Last:
                    firstDateOfCurrentMonth = GetLastDayOfCurrentMonth(firstDateOfCurrentMonth, m_recurrence.DayOfWeek);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return firstDateOfCurrentMonth;
        }

        /// <summary>
        /// Starts at startDate, or the day after it when includeStartDate is false, and returns the
        /// first date whose weekday name, parsed into the DayOfWeek type used here, shares a bit
        /// with dayOfWeek; with several bits set, the next match can be the following day.
        /// </summary>
        private static DateTime GetValidDateOfDayOfWeek(DateTime startDate, DayOfWeek dayOfWeek, bool includeStartDate)
        {
            var nextDate = includeStartDate ? startDate : startDate.AddDays(1);
            while ((nextDate.DayOfWeek.ToString().ParseEnum<DayOfWeek>() & dayOfWeek) == 0)
                nextDate = nextDate.AddDays(1);
            return nextDate;
        }
        
        /// <summary>
        /// Uses the same bit test as GetValidDateOfDayOfWeek, but scans backward from the last day
        /// of startDate's month.
        /// </summary>
        private static DateTime GetLastDayOfCurrentMonth(DateTime startDate, DayOfWeek dayOfWeek)
        {
            DateTime lastDateOfMonth = new DateTime(startDate.Year, startDate.Month, DateTime.DaysInMonth(startDate.Year, startDate.Month));
            while ((lastDateOfMonth.DayOfWeek.ToString().ParseEnum<DayOfWeek>() & dayOfWeek) == 0)
                lastDateOfMonth = lastDateOfMonth.AddDays(-1);
            return lastDateOfMonth;
        }
    }
}
