/*
 * Participant response states; None is zero, so it is the default.
 */
namespace PELDEBEX.ServerCluster.Calendar
{
    public enum ParticipantStatus
    {
        None,
        NoResponse,
        Accepted,
        Decline,
        Tentative,
        Propose
    }
}
