/*
 * Stores one entry excluded from Google calendar resync on top of ObjectSyncExclusion; unlike its
 * two sibling exclusion types it carries no BinaryClass attribute.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The list of records excluded from Google calendar resync.
    /// </summary>
    [Common.Item("GoogleCalendarSyncExclusion")]
    [Serializable]
    public class GoogleCalendarSyncExclusion : ObjectSyncExclusion, IObjectBase
    {
        /// <summary>
        /// Id alone is the primary identity key; UserId is an ordinary field.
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
