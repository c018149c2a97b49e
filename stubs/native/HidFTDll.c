/*
 * Stands in for HidFTDll.dll, the vendor library of the TEMPerHUM v1 USB sensor, which 013
 * WeatherTEMPerHUMv1.cs calls through the P/Invoke class TEMPerHUMv1.HidFTDll. The vendor ships it
 * for Windows only. ObbeDex.Stubs.Native.csproj compiles this file into libHidFTDll.so, the name
 * Mono probes for DllImport("HidFTDll.dll") or DllImport("HidFTDll").
 *
 * It presents no sensor: detection finds no device, so the provider's Read returns false. The
 * other calls behave as the library does with no device open: nothing is read, and the reading
 * call returns the library's error value 999.
 */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

/* Number of devices found; the window handle would receive device notifications. */
EXPORT int EMyDetectDevice(int64_t windowHandle)
{
	(void)windowHandle;
	return 0;
}

EXPORT void EMySetCurrentDev(int index)
{
	(void)index;
}

/* Reads the six calibration bytes of the current device; with none open they are left as given. */
EXPORT void EMyReadEP(uint8_t *b0, uint8_t *b1, uint8_t *b2, uint8_t *b3, uint8_t *b4, uint8_t *b5)
{
	(void)b0; (void)b1; (void)b2; (void)b3; (void)b4; (void)b5;
}

/* Returns the temperature, or 999 when no device answers; the values behind the pointers stay. */
EXPORT double EMyReadHUM(double *temperature, double *humidity)
{
	(void)temperature; (void)humidity;
	return 999.0;
}

EXPORT void EMyCloseDevice(void)
{
}
