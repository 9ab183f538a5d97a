/*
 * Recurrence roles for a calendar item; Normal is zero and default.
 */
namespace PELDEBEX.ServerCluster.Calendar
{
    public enum RecurrenceType
    {
        Normal,
        Pattern,
        Occurrence,
        ChangedOccurrence,
        DeletedOccurrence
    }
}
