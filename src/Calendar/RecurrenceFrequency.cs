namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Minutely and Hourly come after Yearly, so Daily through Yearly keep the numbers 0 to 3.
    /// </summary>
    public enum RecurrenceFrequency
    {
        Daily, // ZILNIC
        Weekly, // SAPTAMANAL
        Monthly, // LUNAR
        Yearly, // ANUAL
        Minutely, // MINUT
        Hourly // ORAR
    }
}
