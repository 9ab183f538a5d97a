/*
 * Bit-flag days of the week, where single days can be OR-combined; unlike System.DayOfWeek, Sunday
 * is 1, not 0.
 */
using System;

namespace PELDEBEX.ServerCluster.Calendar
{
    [Flags]
    public enum DayOfWeek
    {
        None = 0,
        Sunday = 1, // 0000 0001
        Monday = 2, // 0000 0010
        Tuesday = 4, // 0000 0100
        Wednesday = 8, // 0000 1000
        Thursday = 16, // 0001 0000
        Friday = 32, // 0010 0000
        Saturday = 64, // 0100 0000

        /// <summary>
        /// WorkDays 62 is Monday through Friday, 2+4+8+16+32; WeekendDays 65 is Sunday 1 plus
        /// Saturday 64.
        /// </summary>
        WorkDays = 62, // 0011 1110
        WeekendDays = 65, // 0100 0001
        EveryDay = 127 // 0111 1111
    }
}
