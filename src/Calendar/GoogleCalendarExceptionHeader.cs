using System;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// The class represents Google calendar header event that has been changed.
    /// </summary>
    [PELDEBEX.ServerCluster.Common.Item()]
    public class GoogleCalendarExceptionHeader
    {
        /// <summary>
        /// No primary key is declared on this type, unlike the calendar header.
        /// </summary>
        [Field("CVid")]
        public Guid Id { get; set; }

        /// <summary>
        /// Links the changed Google occurrence to its recurring event.
        /// </summary>
        [Field("CVrecurrenceId")]
        public Guid RecurrenceId { get; set; }

        [Field("CVmodifiedOn")]
        public DateTime ModifiedOn { get; set; }
    }
}
