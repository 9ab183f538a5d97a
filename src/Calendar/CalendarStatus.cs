/*
 * Holds a user's busy span and a visual status id, tagged with Field names; UserId is tagged
 * "OwnerId". The constructor sets both times to the SQL minimum date and the status id to -1.
 */
using System;
using System.Data.SqlTypes;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Calendar
    /// </summary>
    [ItemAttribute("Calendar")]
    [Serializable]
    public class CalendarStatus
    {
        #region Properties

        [Field("OwnerId")]
        public Guid UserId { get; set; }

        [Field("StartTime")]
        public DateTime StartTime { get; set; }

        [Field("EndTime")]
        public DateTime EndTime { get; set; }

        [Field("VisualStatusId")]
        public int VisualStatusId { get; set; }


        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public CalendarStatus()
        {
            // SqlDateTime.MinValue is the smallest value SQL Server datetime accepts, whereas
            // DateTime.MinValue lies below that range.
            StartTime = EndTime = SqlDateTime.MinValue.Value;
            VisualStatusId = -1;
        }
    }
}
