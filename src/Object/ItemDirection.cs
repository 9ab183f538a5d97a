namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The direction of a new item for a user. Written as one byte.
    /// </summary>
    public enum ItemDirection
    {
        None
    }
}
