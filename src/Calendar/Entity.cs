using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// An entity that a CalendarClientRecord carries. No member of it is used here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Entity
    {
    }
}
