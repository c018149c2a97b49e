/*
 * Stands in for the Shoestring Astronomy shutter-cable libraries ShoestringDSUSB_DLL.dll and
 * ShoestringDSUSB2_DLL.dll, which ObbeDex.CableProviders' DSUSB.cs and DSUSB2.cs call through DllImport. The vendor
 * ships them for Windows only. ObbeDex.Stubs.Native.csproj compiles this file twice, with
 * CABLE=DSUSB and CABLE=DSUSB2, into libShoestringDSUSB_DLL.so and libShoestringDSUSB2_DLL.so,
 * the names Mono probes for the DllImport names (it drops ".dll" and adds "lib" and ".so").
 *
 * It presents one cable that is always plugged in and keeps the state the calls set: open or
 * closed library, shutter open or closed, LED red or green. Functions declared bool in C# return
 * a 4-byte int (the default Win32 BOOL marshalling).
 *
 * The cable is plugged into the camera of the EDSDK stand-in (EDSDK.c) when that is loaded: Mono
 * loads both libraries into its process with RTLD_GLOBAL, so each change of the shutter line is
 * passed on to the camera's exported EdsStandInCableRelease, found with dlsym(RTLD_DEFAULT, ...).
 * Opening the shutter presses the camera's release, closing it lets go.
 */
#define _GNU_SOURCE
#include <stddef.h>
#include <dlfcn.h>
#include <pthread.h>

#ifndef CABLE
#define CABLE DSUSB
#endif
#define JOIN(a, b) a##_##b
#define NAME(a, b) JOIN(a, b)
#define EXPORT(f) __attribute__((visibility("default"))) NAME(CABLE, f)

/* Status values the C# code compares against: 2 is open, 1 is closed. */
enum { SHUTTER_CLOSED = 1, SHUTTER_OPEN = 2 };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int isOpen;
static int shutter = SHUTTER_CLOSED;
static int ledGreen;

/* Called outside the lock when the shutter line has changed. */
static void release(int pressed)
{
	void (*camera)(int) = (void (*)(int))dlsym(RTLD_DEFAULT, "EdsStandInCableRelease");
	if (camera != NULL) camera(pressed);
}

int EXPORT(Open)(void)
{
	pthread_mutex_lock(&lock);
	isOpen = 1;
	pthread_mutex_unlock(&lock);
	return 1;
}

void EXPORT(Close)(void)
{
	pthread_mutex_lock(&lock);
	isOpen = 0;
	pthread_mutex_unlock(&lock);
}

/* A reset finds the cable plugged in: it opens the library, releases the shutter, LED red. */
int EXPORT(Reset)(void)
{
	int changed;
	pthread_mutex_lock(&lock);
	isOpen = 1;
	changed = shutter == SHUTTER_OPEN;
	shutter = SHUTTER_CLOSED;
	ledGreen = 0;
	pthread_mutex_unlock(&lock);
	if (changed) release(0);
	return 1;
}

int EXPORT(ShutterOpen)(void)
{
	int ok, changed;
	pthread_mutex_lock(&lock);
	ok = isOpen;
	changed = ok && shutter != SHUTTER_OPEN;
	if (ok) shutter = SHUTTER_OPEN;
	pthread_mutex_unlock(&lock);
	if (changed) release(1);
	return ok;
}

int EXPORT(ShutterClose)(void)
{
	int ok, changed;
	pthread_mutex_lock(&lock);
	ok = isOpen;
	changed = ok && shutter == SHUTTER_OPEN;
	if (ok) shutter = SHUTTER_CLOSED;
	pthread_mutex_unlock(&lock);
	if (changed) release(0);
	return ok;
}

/* Writes the shutter state through the pointer and returns it as well; 0 when the cable is closed. */
int EXPORT(ShutterStatus)(int *status)
{
	int value;
	pthread_mutex_lock(&lock);
	value = isOpen ? shutter : 0;
	if (status != NULL) *status = value;
	pthread_mutex_unlock(&lock);
	return value;
}

int EXPORT(LEDRed)(void)
{
	int ok;
	pthread_mutex_lock(&lock);
	ok = isOpen;
	if (ok) ledGreen = 0;
	pthread_mutex_unlock(&lock);
	return ok;
}

int EXPORT(LEDGreen)(void)
{
	int ok;
	pthread_mutex_lock(&lock);
	ok = isOpen;
	if (ok) ledGreen = 1;
	pthread_mutex_unlock(&lock);
	return ok;
}
