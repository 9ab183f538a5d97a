/*
 * Calendar item kinds, each tagged with a Description text of the form Enum.CalendarType plus
 * member name.
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Calendar
{
    public enum CalendarType
    {
        [Description("Enum.CalendarType.Task")]
        Task,

        [Description("Enum.CalendarType.Meeting")]
        Meeting,

        [Description("Enum.CalendarType.Appointment")]
        Appointment
    }
}
