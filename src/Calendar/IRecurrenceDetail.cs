/*
 * Contract for finding the next recurrence date from a start date, returning a nullable date.
 */
using System;

namespace PELDEBEX.ServerCluster.Calendar
{
    public interface IRecurrenceDetail
    {
        DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false);
    }
}
