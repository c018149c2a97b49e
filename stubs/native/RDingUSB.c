/*
 * Stands in for RDingUSB.dll, the USB HID library of the TEMPerHUM v2 sensor (VID 0x0C45,
 * PID 0x7402), which 013 WeatherTEMPerHUMv2.cs calls through the P/Invoke class RDingUSB. The
 * vendor ships it for Windows only. ObbeDex.Stubs.Native.csproj compiles this file into
 * libRDingUSB.so, the name Mono probes for DllImport("RDingUSB.dll") or DllImport("RDingUSB").
 *
 * It presents no sensor: opening a device returns the library's "none" handle -1, so the
 * provider's Read returns false. Transfers on any handle fail and report zero bytes; report
 * lengths are 0; closing succeeds.
 */
#include <stdint.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))

static void *const NoDevice = (void *)(intptr_t)-1;

EXPORT void *OpenUSBDevice(int vendorId, int productId)
{
	(void)vendorId; (void)productId;
	return NoDevice;
}

EXPORT uint16_t GetOutputLength(void *device)
{
	(void)device;
	return 0;
}

EXPORT uint16_t GetInputLength(void *device)
{
	(void)device;
	return 0;
}

/* bool in C# is a 4-byte int; the byte count goes through a 64-bit pointer (ref ulong). */
EXPORT int WriteUSB(void *device, const uint8_t *buffer, uint16_t length, uint64_t *written)
{
	(void)device; (void)buffer; (void)length;
	if (written != NULL) *written = 0;
	return 0;
}

EXPORT int ReadUSB(void *device, uint8_t *buffer, uint16_t length, uint64_t *read)
{
	(void)device; (void)buffer; (void)length;
	if (read != NULL) *read = 0;
	return 0;
}

EXPORT int CloseUSBDevice(void *device)
{
	(void)device;
	return 1;
}
