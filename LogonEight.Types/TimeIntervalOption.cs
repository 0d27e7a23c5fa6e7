namespace LogonEight.Types
{
    /// <summary>
    /// Members are grouped in the same order as TimePeriodType, minute through weekly.
    /// </summary>
    public enum TimeIntervalOption
    {
        //type: minute
        Every_15_Minutes,
        Every_30_Minutes,
        //type: hourly
        Every_Hour,
        //type: daily
        Every_Day,
        Every_2_Days,
        Every_3_Days,
        //type: weekly
        Every_Week,
        Every_2_Weeks,
        Every_3_Weeks,
    }
}
