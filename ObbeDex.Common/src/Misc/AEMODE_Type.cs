namespace ObbeDex.Common.Misc
{
    /// <summary>
    /// Camera AE dial modes. The values are the camera SDK's AE mode codes.
    /// </summary>
    public enum AEMODE_Type : uint
    {
        AEMODE_Program = 0,
        AEMODE_Tv = 1,
        AEMODE_Av = 2,
        AEMODE_MANUAL = 3,
        AEMODE_BULB = 4
    }
}
