/*
 * Contract for filter wheel drivers: choosing, connecting, moving to an int position, and listing
 * filter names and focus offsets, each keyed by int.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObbeDex.Common.ProviderInterfaces
{
    /// <summary>
    /// All FilterWheel provider must derive from this interface.
    /// </summary>
    public interface IFilterWheelProvider : IDisposable
    {
        /// <summary>
        /// Reported as a property here, unlike ICameraProvider, which uses a method.
        /// </summary>
        bool IsConnected { get; }

        void Configure();

        void Connect(string drivername);

        void Disconnect();

        string Choose(string drivername);

        void LogInfo(bool logToUi);

        void Move(int position);

        int Position { get; }

        List<KeyValuePair<int, string>> Filters { get; }

        List<KeyValuePair<int, int>> FocusOffsets { get; }
    }
}
