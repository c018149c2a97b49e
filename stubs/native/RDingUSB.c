/*
 * Stands in for RDingUSB.dll, the USB HID library of the TEMPerHUM v2 sensor (VID 0x0C45,
 * PID 0x7402), which ObbeDex.WeatherProviders' WeatherTEMPerHUMv2.cs calls through the P/Invoke class RDingUSB. The
 * vendor ships it for Windows only. ObbeDex.Stubs.Native.csproj compiles this file into
 * libRDingUSB.so, the name Mono probes for DllImport("RDingUSB.dll") or DllImport("RDingUSB").
 *
 * It presents one sensor while the environment variable TEMPERHUM_V2 names a file holding a
 * reading (TEMPerHUMReading.h), and none otherwise: opening then returns the library's "none"
 * handle -1. The sensor takes 9-byte reports (report id and eight bytes). After the
 * read-temperature command (01 80 33 01) it answers with the file's reading as the sensor's raw
 * counts: byte 1 echoes 0x80, bytes 3-4 and 5-6 hold the temperature and humidity counts.
 */
#include "TEMPerHUMReading.h"
#include <stdint.h>
#include <string.h>
#include <math.h>

#define EXPORT __attribute__((visibility("default")))

enum { VendorId = 0x0C45, ProductId = 0x7402, ReportLength = 9 };

static const char Variable[] = "TEMPERHUM_V2";
static void *const NoDevice = (void *)(intptr_t)-1;
/* The one sensor's handle; small, as the provider compares it as a 32-bit int. */
static void *const Sensor = (void *)(intptr_t)1;
/* The last report written to the sensor. */
static uint8_t command[ReportLength];

static long Clamp(long value, long low, long high)
{
	return value < low ? low : value > high ? high : value;
}

EXPORT void *OpenUSBDevice(int vendorId, int productId)
{
	double reading[2];

	if (vendorId != VendorId || productId != ProductId || ReadUserReading(Variable, reading, 2) < 0)
		return NoDevice;
	memset(command, 0, sizeof command);
	return Sensor;
}

EXPORT uint16_t GetOutputLength(void *device)
{
	return device == Sensor ? ReportLength : 0;
}

EXPORT uint16_t GetInputLength(void *device)
{
	return device == Sensor ? ReportLength : 0;
}

/* bool in C# is a 4-byte int; the byte count goes through a 64-bit pointer (ref ulong). */
EXPORT int WriteUSB(void *device, const uint8_t *buffer, uint16_t length, uint64_t *written)
{
	*written = 0;
	if (device != Sensor || length != ReportLength) return 0;
	memcpy(command, buffer, ReportLength);
	*written = length;
	return 1;
}

/*
 * The temperature count is hundredths of a degree above -40 C. The humidity count h is the one
 * the provider turns into the file's humidity: RH = -0.0000028 h^2 + 0.0405 h - 4 + (T - 25)
 * (0.01 + 0.00008 h), solved for the smaller root (where RH rises with h), T being the temperature
 * the provider decodes.
 */
EXPORT int ReadUSB(void *device, uint8_t *buffer, uint16_t length, uint64_t *read)
{
	double reading[2], t, a = 0.0000028, b, c, d;
	long temperature, humidity;

	*read = 0;
	if (device != Sensor || length < ReportLength || command[1] != 0x01 || command[2] != 0x80 ||
	    command[3] != 0x33 || ReadUserReading(Variable, reading, 2) < 0)
		return 0;
	temperature = Clamp(lround((reading[0] + 40) * 100), 0, 65535);
	t = temperature * 0.01 - 40 - 25;
	b = 0.0405 + 0.00008 * t;
	c = 0.01 * t - 4 - reading[1];
	d = b * b + 4 * a * c;
	humidity = Clamp(lround((b - sqrt(d > 0 ? d : 0)) / (2 * a)), 0, 65535);

	memset(buffer, 0, ReportLength);
	buffer[1] = 0x80;
	buffer[3] = temperature >> 8;
	buffer[4] = temperature & 0xFF;
	buffer[5] = humidity >> 8;
	buffer[6] = humidity & 0xFF;
	*read = ReportLength;
	return 1;
}

EXPORT int CloseUSBDevice(void *device)
{
	return device == Sensor;
}
