/*
 * Finds the next date for a weekly recurrence, meaning a day whose week count from the
 * Sunday-start week holding the recurrence's StartTime is a multiple of Periodicity and whose
 * weekday is set in the recurrence's DayOfWeek mask. It steps forward one day at a time and
 * returns null rather than go past DateTime.MaxValue.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// This class implement the weekly recurrence detail calculation.
    /// </summary>
    public class WeeklyRecurrenceDetail : IRecurrenceDetail
    {
        private readonly Recurrence m_recurrence;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recurrence"></param>
        public WeeklyRecurrenceDetail(Recurrence recurrence)
        {
            m_recurrence = recurrence;
        }

        /// <summary>
        /// Get the next recurrence datetime
        /// </summary>
        /// <param name="startDate">start point to find out next day of week based on the existing pattern</param>
        /// <param name="includeStartDate">default false</param>
        /// <returns></returns>
        public DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false)
        {
            var date = startDate.Date;
            if (!includeStartDate)
            {
                if ((DateTime.MaxValue - startDate.Date) < TimeSpan.FromDays(1))
                {
                    return null;
                }
                date = date.AddDays(1);
            }

            // Converts the system weekday by name into the DayOfWeek type used for the recurrence
            // mask, so it can be tested with the bitwise AND below.
            var dayOfWeek = date.DayOfWeek.ToString().ParseEnum<DayOfWeek>(false);

            var week = CalculateNumberOfWeeks(m_recurrence.StartTime, date);
            // A date before StartTime gives week -1, which passes the modulo test only when
            // Periodicity is 1.
            while ((week % m_recurrence.Periodicity != 0) || ((dayOfWeek & m_recurrence.DayOfWeek) == 0))
            {
                if ((DateTime.MaxValue - date.Date) < TimeSpan.FromDays(1))
                {
                    return null;
                }
                date = date.AddDays(1);
                dayOfWeek = date.DayOfWeek.ToString().ParseEnum<DayOfWeek>(false);
                week = CalculateNumberOfWeeks(m_recurrence.StartTime, date);
            }
            return date;
        }

        private static int CalculateNumberOfWeeks(DateTime start, DateTime end)
        {
            if (end.Date < start.Date)
            {
                return -1;
            }
            var startDateOfWeek = start.Date.AddDays(-((int)start.DayOfWeek));
            // Example: start Wednesday the 10th, so the week begins Sunday the 7th; end the 21st
            // is 14 days later, giving week 2.
            return (int)((end.Date - startDateOfWeek).TotalDays / 7);
        }
    }
}
