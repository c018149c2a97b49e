using System.Collections.Generic;
using System.Drawing;

namespace ObbeDex.Common.ProviderInterfaces
{
    /// <summary>
    /// Loads an image file into a Bitmap and lists its supported extensions.
    /// </summary>
    public interface IImageLoaderProvider
    {
        Bitmap Load(string fullname);
        List<string> Extensions { get; }
    }
}
