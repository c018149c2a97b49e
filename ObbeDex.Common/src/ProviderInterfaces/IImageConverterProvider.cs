namespace ObbeDex.Common.ProviderInterfaces
{
    /// <summary>
    /// Converts a named image file into the destination folder.
    /// </summary>
    public interface IImageConverterProvider
    {
        void Convert(string fullname, string destinationfolder);
    }
}
