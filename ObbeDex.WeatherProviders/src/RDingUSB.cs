namespace ObbeDex.WeatherProviders {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Covers the native RDingUSB HID library the TEMPerHUM.v2 sensor is read through, as WeatherTEMPerHUMv2 calls it.
    ///   Functions returning a flag are marshalled as 4-byte BOOL.
    /// </summary>
    public static class RDingUSB {
        internal const string Library = "RDingUSB.dll";

        /// <summary>
        ///   Opens the first HID device with the vendor and product id; returns -1 when there is none.
        /// </summary>
        [DllImport(Library, EntryPoint = "OpenUSBDevice")]
        public extern static IntPtr OpenUSBDevice(int vid, int pid);

        [DllImport(Library, EntryPoint = "CloseUSBDevice")]
        public extern static bool CloseUSBDevice(IntPtr hDevice);

        /// <summary>
        ///   Length in bytes of the device's input report.
        /// </summary>
        [DllImport(Library, EntryPoint = "GetInputLength")]
        public extern static ushort GetInputLength(IntPtr hDevice);

        /// <summary>
        ///   Length in bytes of the device's output report.
        /// </summary>
        [DllImport(Library, EntryPoint = "GetOutputLength")]
        public extern static ushort GetOutputLength(IntPtr hDevice);

        /// <summary>
        ///   Writes one output report; length receives the bytes written.
        /// </summary>
        [DllImport(Library, EntryPoint = "WriteUSB")]
        public extern static bool WriteUSB(IntPtr hDevice, byte[] pBuffer, ushort dwBytesToWrite, ref ulong lpNumberOfBytesWritten);

        /// <summary>
        ///   Reads one input report into the buffer; length receives the bytes read.
        /// </summary>
        [DllImport(Library, EntryPoint = "ReadUSB")]
        public extern static bool ReadUSB(IntPtr hDevice, [In, Out] byte[] pBuffer, ushort dwBytesToRead, ref ulong lpNumberOfBytesRead);
    }
}
