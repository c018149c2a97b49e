using System;

namespace ObbeDex.Common.ProviderInterfaces
{
    /// <summary>
    /// Contract for focuser drivers, covering absolute or relative positioning, motion state,
    /// temperature, connection and configuration. Move and Goto both take an int position.
    /// ResetRelativePosition resets a relative focuser's position.
    /// </summary>
    public interface IFocuserProvider : IDisposable
    {
        bool IsCameraLens { get; }

        int Position { get; }
        double Temperature { get; }

        bool IsMoving { get; }

        bool IsAbsolute { get; }

        bool IsConnected { get; }
        bool IsSupportMoving { get; }
        /// <summary>
        /// Upper bound on the size of a single move.
        /// </summary>
        int MaxStepPerMove { get; }

        void Move(int position);

        void Halt();

        void Configure();

        void Connect(string drivername);

        void Disconnect();

        string Choose(string drivername);

        void LogInfo(bool logToUi);

        void Goto(int position);
        void ResetRelativePosition();
    }
}
