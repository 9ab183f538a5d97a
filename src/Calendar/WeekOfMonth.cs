/*
 * Week position in a month; None is zero, so First equals one.
 */
namespace PELDEBEX.ServerCluster.Calendar
{
    public enum WeekOfMonth
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
