/*
 * Names four period units, minute through weekly, with implicit values zero to three.
 */
namespace LogonEight.Types
{
    public enum TimePeriodType
    {
        Minute,
        Hourly,
        Daily,
        Weekly,
    }
}
