namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The kind of a reminder. Written as one byte.
    /// </summary>
    public enum ReminderType
    {
        None
    }
}
