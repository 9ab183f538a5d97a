using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The version, timestamp and removal mark of a stored item.
    /// </summary>
    public interface IObjectBase
    {
        int Version { get; set; }

        DateTime Timestamp { get; set; }

        bool IsRemoved { get; set; }
    }

    /// <summary>
    /// The identity of a stored item.
    /// </summary>
    public interface IObjectBase<T>
    {
        T Id { get; set; }
    }
}
