/*
 * Adds a calendar start time to the base Reminder, kept in a private field that carries the
 * "StartTime" Field tag and is read and written through a plain property.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Calendar reminder
    /// </summary>
    [ItemAttribute("Reminder")]
    [Serializable]
    public class CalendarReminder : Reminder
    {
        [Field("StartTime")]
        private DateTime m_startTime;

        /// <summary>
        /// Calendar Start Time
        /// </summary>
        public DateTime StartTime
        {

            get { return m_startTime; }
            set { m_startTime = value; }
        }
    }
}
