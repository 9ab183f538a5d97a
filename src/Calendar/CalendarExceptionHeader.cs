using System;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// The class represents calendar header event that has been changed.
    /// </summary>
    [PELDEBEX.ServerCluster.Common.Item()]
    public class CalendarExceptionHeader
    {
        /// <summary>
        /// Not marked primary, so this type declares no key of its own here.
        /// </summary>
        [Field("CVid")]
        public Guid Id { get; set; }

        /// <summary>
        /// Links the changed occurrence to the recurring event it belongs to.
        /// </summary>
        [Field("CVrecurrenceId")]
        public Guid RecurrenceId { get; set; }

        [Field("CVmodifiedOn")]
        public DateTime ModifiedOn { get; set; }
    }
}
