namespace ObbeDex.Common.Misc
{
    /// <summary>
    /// Number of segments the camera's battery gauge shows; the value is passed to
    /// PropertyBatteryLevel as the segment count.
    /// </summary>
    public enum BatteryLevel2
    {
        BatteryLevel2 = 2,
        BatteryLevel3 = 3,
        BatteryLevel4 = 4
    }
}
