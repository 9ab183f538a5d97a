/*
 * Finds the next date of a daily recurrence from a Recurrence's Periodicity and DayOfWeek mask. It
 * drops the time of day, moves forward by Periodicity days unless the start date itself counts,
 * and then, if the mask names specific days, steps one day at a time to the first matching
 * weekday.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// 天重复
    /// </summary>
    public class DailyRecurrenceDetail:IRecurrenceDetail
    {
        /// <summary>
        /// Only Periodicity and DayOfWeek of this recurrence are read.
        /// </summary>
        private readonly Recurrence m_recurrence;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recurrence"></param>
        public DailyRecurrenceDetail(Recurrence recurrence)
        {
            m_recurrence = recurrence;
        }

        /// <summary>
        /// 获取下一次重复的时间
        /// </summary>
        /// <param name="startDate">起始时间</param>
        /// <param name="includeStartDate">是否包含开始时间</param>
        public DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false)
        {
            var nextDate = startDate.Date;

            if (!includeStartDate)
            {
                // 判断是否超出边界
                if(DateTime.MaxValue - startDate.Date < TimeSpan.FromDays(m_recurrence.Periodicity))
                    return null;
                // Example: a start of Monday 10:30 with Periodicity 2 gives Wednesday 00:00.
                nextDate = startDate.Date.AddDays(m_recurrence.Periodicity);
            }

            // This DayOfWeek is a bit mask with None and EveryDay values, and System's weekday is
            // mapped into it by name.
            if (m_recurrence.DayOfWeek != DayOfWeek.None && m_recurrence.DayOfWeek != DayOfWeek.EveryDay)
            {
                var currentDayOfWeek = nextDate.DayOfWeek.ToString().ParseEnum<DayOfWeek>();
                // Example: with a mask of Friday only and nextDate on Wednesday, the loop moves to
                // Thursday, then Friday, and stops there.
                while ((currentDayOfWeek & m_recurrence.DayOfWeek) == DayOfWeek.None)
                {
                    nextDate = nextDate.AddDays(1);
                    currentDayOfWeek = nextDate.DayOfWeek.ToString().ParseEnum<DayOfWeek>();
                }
            }
            return nextDate;
        }
    }
}
