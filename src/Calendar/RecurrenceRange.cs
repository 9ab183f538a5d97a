namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Says how a series ends: never, after a number of occurrences, or at an end date.
    /// </summary>
    public enum RecurrenceRange
    {
        NoEndDate, // FARA DATA DE SFARSIT
        OccurrenceCount, // NR APARITII
        EndByDate // PANA LA DATA
    }
}
