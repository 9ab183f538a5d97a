namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// A marker for the storage layer; it has no members.
    /// </summary>
    public interface IOwnerItem
    {
    }
}
