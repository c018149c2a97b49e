/*
 * Stands in for HidFTDll.dll, the vendor library of the TEMPerHUM v1 USB sensor, which ObbeDex.WeatherProviders'
 * WeatherTEMPerHUMv1.cs calls through the P/Invoke class TEMPerHUMv1.HidFTDll. The vendor ships it
 * for Windows only. ObbeDex.Stubs.Native.csproj compiles this file into libHidFTDll.so, the name
 * Mono probes for DllImport("HidFTDll.dll") or DllImport("HidFTDll").
 *
 * It presents one sensor while the environment variable TEMPERHUM_V1 names a file holding a
 * reading (TEMPerHUMReading.h), and none otherwise. The library hands the reading over in degrees
 * Celsius and percent; the sensor's calibration bytes carry the optional third and fourth numbers
 * of the file, the offsets stored in the sensor (0 when absent). With no sensor selected nothing
 * is read, and the reading call returns the library's error value 999.
 */
#include "TEMPerHUMReading.h"
#include <stdint.h>
#include <math.h>

#define EXPORT __attribute__((visibility("default")))

static const char Variable[] = "TEMPERHUM_V1";
/* Sensors found by the last detection (0 or 1) and the selected one, -1 when none. */
static int found;
static int current = -1;

/* Number of devices found; the window handle would receive device notifications. */
EXPORT int EMyDetectDevice(int64_t windowHandle)
{
	double reading[2];

	(void)windowHandle;
	found = ReadUserReading(Variable, reading, 2) < 0 ? 0 : 1;
	return found;
}

EXPORT void EMySetCurrentDev(int index)
{
	current = index >= 0 && index < found ? index : -1;
}

/* An offset as the sensor stores it: whole units plus 20, and tenths. */
static void StoreOffset(double offset, uint8_t *whole, uint8_t *tenths)
{
	long count = lround((offset + 20) * 10);

	count = count < 0 ? 0 : count > 2559 ? 2559 : count;
	*whole = count / 10;
	*tenths = count % 10;
}

/* Reads the six calibration bytes of the current device: byte 1 'Z' marks a TEMPerHUM, bytes 2-3
   and 4-5 the temperature and humidity offsets. Byte 0 is left as given. */
EXPORT void EMyReadEP(uint8_t *b0, uint8_t *b1, uint8_t *b2, uint8_t *b3, uint8_t *b4, uint8_t *b5)
{
	double reading[4] = { 0, 0, 0, 0 };

	(void)b0;
	if (current < 0 || ReadUserReading(Variable, reading, 4) < 0) return;
	*b1 = 'Z';
	StoreOffset(reading[2], b2, b3);
	StoreOffset(reading[3], b4, b5);
}

/* Returns the temperature, or 999 when no device answers (the values behind the pointers stay). */
EXPORT double EMyReadHUM(double *temperature, double *humidity)
{
	double reading[2];

	if (current < 0 || ReadUserReading(Variable, reading, 2) < 0) return 999.0;
	*temperature = reading[0];
	*humidity = reading[1];
	return reading[0];
}

EXPORT void EMyCloseDevice(void)
{
	current = -1;
}
