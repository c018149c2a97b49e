/*
 * Dithering provider with configuration and a connection test against a given host.
 */
using System;

namespace ObbeDex.Common.ProviderInterfaces
{
    public interface IDitherProvider : IDisposable
    {
        string DisplayName { get; }

        void Dither();

        void Configure();
        void TestConnection(string host);
    }
}
