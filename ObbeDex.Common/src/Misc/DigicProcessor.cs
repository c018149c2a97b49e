namespace ObbeDex.Common.Misc
{
    /// <summary>
    /// Image processor generation of a camera model; the value is the generation number, so
    /// models compare with &gt;= 4.
    /// </summary>
    public enum DigicProcessor
    {
        DIGIC2 = 2,
        DIGIC3 = 3,
        DIGIC4 = 4
    }
}
