namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// How the search indexes of an item are updated. Written as one byte.
    /// </summary>
    public enum DBIndexUpdateMethod
    {
        All
    }
}
