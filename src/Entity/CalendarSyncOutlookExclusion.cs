/*
 * Stores one entry excluded from Outlook calendar resync, adding an id, owning user, version,
 * timestamp and removal flag to the OutlookSyncExclusion base, each mapped to a stored field.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The list of records excluded from Outlook Calendar resync.
    /// </summary>
    [Serializable]
    [BinaryClass]
    [Common.Item("CalendarSyncOutlookExclusion")]
    public class CalendarSyncOutlookExclusion : OutlookSyncExclusion, IObjectBase
    {
        /// <summary>
        /// Id alone is flagged both primary and identity.
        /// </summary>
        [Field("CVid", IsPrimary = true, IsIdentity = true)]
        public Guid Id { get; set; }

        [Field("CVuserId")]
        public Guid UserId { get; set; }

        /// <summary>
        /// Version, Timestamp and IsRemoved are virtual, so a subclass can override them.
        /// </summary>
        [Field("CVversion")]
        public virtual int Version { get; set; }

        [Field("CVtimestamp")]
        public virtual DateTime Timestamp { get; set; }

        [Field("CVisRemoved")]
        public virtual bool IsRemoved { get; set; }
    }
}
