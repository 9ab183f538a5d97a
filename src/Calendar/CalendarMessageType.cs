/*
 * Message kinds for calendar changes; New is zero, the enum default.
 */
namespace PELDEBEX.ServerCluster.Calendar
{
    public enum CalendarMessageType
    {
        New,
        Delete,
        Update,
        RemoveSubscriber,
        SetPrivateStatus
    }
}
