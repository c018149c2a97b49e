/*
 * AVI encoder that turns an image folder into video at a frame rate, with optional forced
 * registration.
 */
namespace ObbeDex.Common.Video
{
    public interface IAviEncoderProvider
    {
        string Name { get; }

        void Execute(string imageFolder, int fps);

        bool IsRegistered();

        bool Register(bool force = false);

        bool UnRegister(bool force = false);
    }
}
