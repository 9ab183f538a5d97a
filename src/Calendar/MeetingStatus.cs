/*
 * Meeting states, each carrying a Description text identical to its member name.
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Calendar
{
    public enum MeetingStatus
    {
        [Description("None")]
        None,

        [Description("Meeting")]
        Meeting,

        [Description("Canceled")]
        Canceled,

        [Description("Received")]
        Received
    }
}
