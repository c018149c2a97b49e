namespace ObbeDex.WeatherProviders.TEMPerHUMv1 {
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Covers the native HidFTDll library of the TEMPerHUM.v1 USB sensor, as WeatherTEMPerHUMv1 calls it.
    /// </summary>
    public static class HidFTDll {
        internal const string Library = "HidFTDll.dll";

        /// <summary>
        ///   Looks for sensors on behalf of the given window; returns how many were found (0 when none).
        /// </summary>
        [DllImport(Library, EntryPoint = "EMyDetectDevice")]
        public extern static int EMyDetectDevice(long myhwnd);

        /// <summary>
        ///   Selects the sensor the following calls talk to.
        /// </summary>
        [DllImport(Library, EntryPoint = "EMySetCurrentDev")]
        public extern static void EMySetCurrentDev(int nCurDev);

        /// <summary>
        ///   Reads the six calibration bytes stored in the sensor.
        /// </summary>
        [DllImport(Library, EntryPoint = "EMyReadEP")]
        public extern static void EMyReadEP(ref byte up1, ref byte up2, ref byte up3, ref byte up4, ref byte up5, ref byte up6);

        /// <summary>
        ///   Reads temperature (Celsius) and relative humidity; returns the temperature, or 888/999 on a device error.
        /// </summary>
        [DllImport(Library, EntryPoint = "EMyReadHUM")]
        public extern static double EMyReadHUM(ref double pTemp, ref double pHum);

        [DllImport(Library, EntryPoint = "EMyCloseDevice")]
        public extern static void EMyCloseDevice();
    }
}
