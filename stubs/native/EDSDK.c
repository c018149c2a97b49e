/*
 * Stands in for the Canon EDSDK native library ("Canon210\EDSDK.dll"), which
 * ObbeDex.Camera.Canon210 (EDSDKLib/EDSDK.cs) and ObbeDex.ImageLoaderProviders' CanonRawProvider call through DllImport.
 * Canon ships it for Windows and macOS only. ObbeDex.Stubs.Native.csproj compiles this file into
 * libEDSDK.so; ObbeDex.Camera.Canon210.dll.config maps the DllImport name to it under Mono.
 *
 * Only the functions the code calls are here. They present one camera on a simulated USB port
 * (device description "Canon EOS 6D", model code 302, PTP). The camera keeps the properties the
 * code reads and sets and answers their descriptions (the allowed values, which follow the dial
 * mode for the shutter speed). Property changes, the transfer job state, the bulb exposure time
 * and new images reach the handlers the code registers, called from a thread of this library as
 * the SDK does. A shot (TakePicture, the shutter button, or bulb start and end) exposes a
 * simulated star field for the shutter time, then offers one directory item per file of the image
 * quality: a CR2 raw file (TIFF with a lossless-JPEG Bayer raw, as dcraw and exiftool read it) and
 * a JPEG file with its EXIF data, both made here from the exposure settings and written by
 * EdsDownload. Live view returns JPEG frames of the same sky through EdsDownloadEvfImage, at the
 * zoom and focus set by the code. EdsGetImage on a raw file hands on to Debian's dcraw.
 *
 * A shutter cable releases the camera too: the cable stand-ins (ShoestringDSUSB.c) are loaded into
 * the same Mono process, which loads every P/Invoke library with RTLD_GLOBAL, and call the exported
 * EdsStandInCableRelease (looked up with dlsym(RTLD_DEFAULT, ...)) as their shutter line changes.
 */
#include <errno.h>
#include <fcntl.h>
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/types.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>
#include <jpeglib.h>

#define EXPORT __attribute__((visibility("default")))

/* Error codes (EDS_ERR_*), as EDSDK.cs declares them. */
enum {
	ERR_OK = 0x00, ERR_INTERNAL_ERROR = 0x02, ERR_MEM_ALLOC_FAILED = 0x03, ERR_NOT_SUPPORTED = 0x07,
	ERR_FILE_NOT_FOUND = 0x22, ERR_FILE_OPEN_ERROR = 0x23,
	ERR_FILE_ALREADY_EXISTS = 0x2B, ERR_FILE_FORMAT_UNRECOGNIZED = 0x2C,
	ERR_PROPERTIES_UNAVAILABLE = 0x50, ERR_INVALID_PARAMETER = 0x60, ERR_INVALID_HANDLE = 0x61,
	ERR_INVALID_POINTER = 0x62, ERR_INVALID_INDEX = 0x63, ERR_INVALID_LENGTH = 0x64,
	ERR_DEVICE_BUSY = 0x81, ERR_STREAM_WRITE_ERROR = 0xA8, ERR_SESSION_NOT_OPEN = 0x2003,
	ERR_OPERATION_REFUSED = 0xA005, ERR_OBJECT_NOTREADY = 0xA102
};

/* Event ids (PropertyEvent_*, ObjectEvent_*, StateEvent_*). */
enum {
	PropertyEvent_All = 0x100, PropertyEvent_PropertyChanged = 0x101,
	ObjectEvent_All = 0x200, ObjectEvent_DirItemRequestTransfer = 0x208,
	StateEvent_All = 0x300, StateEvent_JobStatusChanged = 0x302, StateEvent_BulbExposureTime = 0x310
};

/* Property ids (PropID_*) of the camera's table. */
enum {
	PropID_ProductName = 0x002, PropID_OwnerName = 0x004, PropID_FirmwareVersion = 0x007,
	PropID_BatteryLevel = 0x008, PropID_CFn = 0x009, PropID_SaveTo = 0x00B, PropID_BodyIDEx = 0x015,
	PropID_ImageQuality = 0x100, PropID_WhiteBalance = 0x106, PropID_ColorTemperature = 0x107,
	PropID_AEMode = 0x400, PropID_DriveMode = 0x401, PropID_ISOSpeed = 0x402, PropID_AFMode = 0x404,
	PropID_Av = 0x405, PropID_Tv = 0x406, PropID_ExposureCompensation = 0x407,
	PropID_NoiseReduction = 0x411, PropID_LensStatus = 0x416, PropID_Artist = 0x418,
	PropID_Copyright = 0x419, PropID_AEModeSelect = 0x436, PropID_ShutterCounter = 0x01000022,
	PropID_TempStatus = 0x01000415, PropID_MirrorUpSetting = 0x01000438,
	PropID_Evf_OutputDevice = 0x500, PropID_Evf_Mode = 0x501, PropID_Evf_WhiteBalance = 0x502,
	PropID_Evf_ColorTemperature = 0x503, PropID_Evf_Zoom = 0x507, PropID_Evf_ZoomPosition = 0x508,
	PropID_Evf_AFMode = 0x50E
};

/* EdsDataType values of the table's properties. */
enum { TYPE_STRING = 2, TYPE_INT32 = 8, TYPE_UINT32 = 9, TYPE_POINT = 21 };

enum { AEMode_Program = 0, AEMode_Tv = 1, AEMode_Av = 2, AEMode_Manual = 3, AEMode_Bulb = 4 };
enum { Tv_Bulb = 0x0C, EvfOutputDevice_TFT = 1, EvfOutputDevice_PC = 2 };
enum { SaveTo_Camera = 1, SaveTo_Host = 2 };

/* Sensor of the simulated camera, and the live view frame at "fit" zoom. */
enum { SENSOR_W = 1920, SENSOR_H = 1280, EVF_W = 960, EVF_H = 640, RAW_WHITE = 16383 };

#define MODEL_NAME "Canon EOS 6D"
/* CameraInstance.Get compares reserved XOR 824475195 with 0x80000nnn, nnn being the model. */
#define MODEL_CODE 0x80000302u

/* ---------------------------------------------------------------- growable byte buffer */

typedef struct { unsigned char *p; size_t len, cap; } Buf;

static int buf_reserve(Buf *b, size_t more)
{
	size_t cap = b->cap ? b->cap : 256;
	unsigned char *p;
	if (b->len + more <= b->cap) return 1;
	while (cap < b->len + more) cap *= 2;
	p = realloc(b->p, cap);
	if (p == NULL) return 0;
	b->p = p;
	b->cap = cap;
	return 1;
}

static void buf_put(Buf *b, const void *data, size_t n)
{
	if (!buf_reserve(b, n)) return;
	memcpy(b->p + b->len, data, n);
	b->len += n;
}

static void buf_u8(Buf *b, unsigned v) { unsigned char c = (unsigned char)v; buf_put(b, &c, 1); }
static void buf_le16(Buf *b, unsigned v) { buf_u8(b, v & 0xFF); buf_u8(b, (v >> 8) & 0xFF); }
static void buf_le32(Buf *b, uint32_t v) { buf_le16(b, v & 0xFFFF); buf_le16(b, v >> 16); }
static void buf_be16(Buf *b, unsigned v) { buf_u8(b, (v >> 8) & 0xFF); buf_u8(b, v & 0xFF); }
static void buf_free(Buf *b) { free(b->p); b->p = NULL; b->len = b->cap = 0; }

/* ---------------------------------------------------------------- references */

/* Every handle the SDK gives out is one of these; handles are checked against the list before
 * use, so a stale or foreign pointer (the code releases the live view data pointer, and some
 * streams twice) is answered with EDS_ERR_INVALID_HANDLE instead of being followed. */
enum { K_LIST = 1, K_CAMERA, K_ITEM, K_STREAM, K_EVF, K_IMAGE };

typedef struct Ref { int kind, refs; struct Ref *next; } Ref;

typedef struct {
	Ref ref;
	Buf data;
	char name[256];
	uint32_t format;
	int pending;
} Item;

typedef struct {
	Ref ref;
	FILE *file;
	char path[4096];
	Buf memory;
	unsigned char *user;
	size_t userSize, userLength;
} Stream;

typedef struct { Ref ref; Stream *stream; } Evf;

typedef struct {
	Ref ref;
	char path[4096];
	int width[3], height[3];
	unsigned char *rgb[3];
} Image;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Ref *refs;
static Ref camera = { K_CAMERA, 1, NULL };

static void *ref_new(int kind, size_t size)
{
	Ref *r = calloc(1, size);
	if (r == NULL) return NULL;
	r->kind = kind;
	r->refs = 1;
	r->next = refs;
	refs = r;
	return r;
}

static void *ref_find(void *p, int kind)
{
	Ref *r;
	if (p == &camera) return kind == 0 || kind == K_CAMERA ? p : NULL;
	for (r = refs; r != NULL; r = r->next)
		if (r == p) return kind == 0 || r->kind == kind ? r : NULL;
	return NULL;
}

static void stream_close(Stream *s);

static void ref_free(Ref *r)
{
	Ref **pp;
	int i;
	for (pp = &refs; *pp != NULL; pp = &(*pp)->next)
		if (*pp == r) { *pp = r->next; break; }
	switch (r->kind) {
	case K_ITEM: buf_free(&((Item *)r)->data); break;
	case K_STREAM: stream_close((Stream *)r); break;
	case K_EVF:
		if (((Evf *)r)->stream != NULL && --((Evf *)r)->stream->ref.refs <= 0) ref_free(&((Evf *)r)->stream->ref);
		break;
	case K_IMAGE: for (i = 0; i < 3; i++) free(((Image *)r)->rgb[i]); break;
	}
	free(r);
}

/* ---------------------------------------------------------------- streams */

static void stream_close(Stream *s)
{
	if (s->file != NULL) fclose(s->file);
	s->file = NULL;
	buf_free(&s->memory);
}

static int stream_write(Stream *s, const void *data, size_t n)
{
	if (s->file != NULL) return fwrite(data, 1, n, s->file) == n;
	if (s->user != NULL) {
		if (s->userLength + n > s->userSize) return 0;
		memcpy(s->user + s->userLength, data, n);
		s->userLength += n;
		return 1;
	}
	buf_put(&s->memory, data, n);
	return 1;
}

/* ---------------------------------------------------------------- camera state */

typedef uint32_t (*PropertyHandler)(uint32_t event, uint32_t propertyId, uint32_t param, void *context);
typedef uint32_t (*ObjectHandler)(uint32_t event, void *ref, void *context);
typedef uint32_t (*StateHandler)(uint32_t event, uint32_t param, void *context);

typedef struct {
	uint32_t id;
	int type, writable;
	uint32_t value;
	int32_t point[2];
	char text[64];
	const int32_t *allowed;
	int allowedCount;
} Property;

static const int32_t qualities[] = { 0x0064FF0F, 0x0164FF0F, 0x0264FF0F, 0x00640013, 0x00640012,
	0x00640010, 0x0013FF0F, 0x0012FF0F, 0x0010FF0F, 0x0113FF0F, 0x0112FF0F, 0x0213FF0F,
	0x0212FF0F, 0x0E13FF0F, 0x0E12FF0F, 0x0F13FF0F, 0x1013FF0F };
static const int32_t whiteBalances[] = { 0, 1, 2, 3, 4, 5, 6, 8, 9 };
static const int32_t aeModes[] = { AEMode_Program, AEMode_Tv, AEMode_Av, AEMode_Manual, AEMode_Bulb };
static const int32_t driveModes[] = { 0x00, 0x01, 0x10, 0x11 };
static const int32_t isoSpeeds[] = { 0x00, 0x48, 0x4B, 0x4D, 0x50, 0x53, 0x55, 0x58, 0x5B, 0x5D,
	0x60, 0x63, 0x65, 0x68, 0x6B, 0x6D, 0x70, 0x73, 0x75, 0x78, 0x7B, 0x7D, 0x80, 0x83, 0x85, 0x88 };
static const int32_t apertures[] = { 0x20, 0x23, 0x25, 0x28, 0x2B, 0x2D, 0x30, 0x33, 0x35, 0x38,
	0x3B, 0x3D, 0x40, 0x43, 0x45, 0x48, 0x4B, 0x4D, 0x50 };
static const int32_t offOn[] = { 0, 1 };
static const int32_t evfZooms[] = { 1, 5, 10 };
static const int32_t evfAfModes[] = { 0, 1, 2 };

/* Shutter speeds with their nominal seconds, 30" to 1/4000 in third stops. */
static const struct { int32_t code; double seconds; } shutterSpeeds[] = {
	{ 0x10, 30 }, { 0x13, 25 }, { 0x14, 20 }, { 0x18, 15 }, { 0x1B, 13 }, { 0x1C, 10 },
	{ 0x20, 8 }, { 0x23, 6 }, { 0x25, 5 }, { 0x28, 4 }, { 0x2B, 3.2 }, { 0x2D, 2.5 },
	{ 0x30, 2 }, { 0x33, 1.6 }, { 0x35, 1.3 }, { 0x38, 1 }, { 0x3B, 0.8 }, { 0x3D, 0.6 },
	{ 0x40, 0.5 }, { 0x43, 0.4 }, { 0x45, 0.3 }, { 0x48, 1 / 4.0 }, { 0x4B, 1 / 5.0 },
	{ 0x4D, 1 / 6.0 }, { 0x50, 1 / 8.0 }, { 0x53, 1 / 10.0 }, { 0x55, 1 / 13.0 },
	{ 0x58, 1 / 15.0 }, { 0x5B, 1 / 20.0 }, { 0x5D, 1 / 25.0 }, { 0x60, 1 / 30.0 },
	{ 0x63, 1 / 40.0 }, { 0x65, 1 / 50.0 }, { 0x68, 1 / 60.0 }, { 0x6B, 1 / 80.0 },
	{ 0x6D, 1 / 100.0 }, { 0x70, 1 / 125.0 }, { 0x73, 1 / 160.0 }, { 0x75, 1 / 200.0 },
	{ 0x78, 1 / 250.0 }, { 0x7B, 1 / 320.0 }, { 0x7D, 1 / 400.0 }, { 0x80, 1 / 500.0 },
	{ 0x83, 1 / 640.0 }, { 0x85, 1 / 800.0 }, { 0x88, 1 / 1000.0 }, { 0x8B, 1 / 1250.0 },
	{ 0x8D, 1 / 1600.0 }, { 0x90, 1 / 2000.0 }, { 0x93, 1 / 2500.0 }, { 0x95, 1 / 3200.0 },
	{ 0x98, 1 / 4000.0 } };
#define COUNT(a) ((int)(sizeof(a) / sizeof((a)[0])))
#define ALLOWED(a) a, COUNT(a)

static Property properties[] = {
	{ PropID_ProductName, TYPE_STRING, 0, 0, { 0 }, MODEL_NAME, NULL, 0 },
	{ PropID_OwnerName, TYPE_STRING, 1, 0, { 0 }, "", NULL, 0 },
	{ PropID_FirmwareVersion, TYPE_STRING, 0, 0, { 0 }, "1.1.6", NULL, 0 },
	{ PropID_BatteryLevel, TYPE_UINT32, 0, 0xFFFFFFFF, { 0 }, "", NULL, 0 },
	{ PropID_SaveTo, TYPE_UINT32, 1, SaveTo_Camera, { 0 }, "", NULL, 0 },
	{ PropID_BodyIDEx, TYPE_STRING, 0, 0, { 0 }, "032024000302", NULL, 0 },
	{ PropID_ImageQuality, TYPE_UINT32, 1, 0x00640013, { 0 }, "", ALLOWED(qualities) },
	{ PropID_WhiteBalance, TYPE_INT32, 1, 0, { 0 }, "", ALLOWED(whiteBalances) },
	{ PropID_ColorTemperature, TYPE_UINT32, 1, 5200, { 0 }, "", NULL, 0 },
	{ PropID_AEMode, TYPE_UINT32, 0, AEMode_Manual, { 0 }, "", ALLOWED(aeModes) },
	{ PropID_DriveMode, TYPE_UINT32, 1, 0, { 0 }, "", ALLOWED(driveModes) },
	{ PropID_ISOSpeed, TYPE_UINT32, 1, 0x60, { 0 }, "", ALLOWED(isoSpeeds) },
	{ PropID_AFMode, TYPE_UINT32, 0, 3, { 0 }, "", NULL, 0 },
	{ PropID_Av, TYPE_UINT32, 1, 0x30, { 0 }, "", ALLOWED(apertures) },
	{ PropID_Tv, TYPE_UINT32, 1, 0x38, { 0 }, "", NULL, 0 },
	{ PropID_ExposureCompensation, TYPE_UINT32, 1, 0, { 0 }, "", NULL, 0 },
	{ PropID_NoiseReduction, TYPE_UINT32, 1, 0, { 0 }, "", NULL, 0 },
	{ PropID_LensStatus, TYPE_UINT32, 0, 1, { 0 }, "", NULL, 0 },
	{ PropID_Artist, TYPE_STRING, 1, 0, { 0 }, "", NULL, 0 },
	{ PropID_Copyright, TYPE_STRING, 1, 0, { 0 }, "", NULL, 0 },
	{ PropID_ShutterCounter, TYPE_UINT32, 0, 0, { 0 }, "", NULL, 0 },
	{ PropID_TempStatus, TYPE_UINT32, 0, 0, { 0 }, "", NULL, 0 },
	{ PropID_MirrorUpSetting, TYPE_UINT32, 1, 0, { 0 }, "", ALLOWED(offOn) },
	{ PropID_Evf_OutputDevice, TYPE_UINT32, 1, EvfOutputDevice_TFT, { 0 }, "", NULL, 0 },
	{ PropID_Evf_Mode, TYPE_UINT32, 1, 1, { 0 }, "", ALLOWED(offOn) },
	{ PropID_Evf_WhiteBalance, TYPE_UINT32, 1, 0, { 0 }, "", ALLOWED(whiteBalances) },
	{ PropID_Evf_ColorTemperature, TYPE_UINT32, 1, 5200, { 0 }, "", NULL, 0 },
	{ PropID_Evf_Zoom, TYPE_UINT32, 1, 1, { 0 }, "", ALLOWED(evfZooms) },
	{ PropID_Evf_ZoomPosition, TYPE_POINT, 1, 0, { 0, 0 }, "", NULL, 0 },
	{ PropID_Evf_AFMode, TYPE_UINT32, 1, 0, { 0 }, "", ALLOWED(evfAfModes) },
};

/* Custom functions (PropID_CFn), one value per function number given as the parameter. */
static struct { int32_t number; uint32_t value; } customFunctions[32];
static int customFunctionCount;

static int initialized, sessionOpen, uiLocks;
static int32_t capacity[3];
static PropertyHandler propertyHandler; static uint32_t propertyEvents; static void *propertyContext;
static ObjectHandler objectHandler; static uint32_t objectEvents; static void *objectContext;
static StateHandler stateHandler; static uint32_t stateEvents; static void *stateContext;

static int capturing, bulbRunning, pendingItems, fileNumber = 1;
static unsigned bulbGeneration;
static struct timespec bulbStart;
static uint32_t tvBeforeBulb = 0x38;
static int focusPosition = 6;
static struct timespec lastEvfFrame;
static unsigned shotCounter;

static Property *property(uint32_t id)
{
	int i;
	if (id == PropID_AEModeSelect) id = PropID_AEMode;
	for (i = 0; i < COUNT(properties); i++)
		if (properties[i].id == id) return &properties[i];
	return NULL;
}

static uint32_t value(uint32_t id) { return property(id)->value; }

static double seconds_since(const struct timespec *t)
{
	struct timespec now;
	clock_gettime(CLOCK_MONOTONIC, &now);
	return (double)(now.tv_sec - t->tv_sec) + (now.tv_nsec - t->tv_nsec) / 1e9;
}

static void sleep_seconds(double s)
{
	struct timespec t;
	if (s <= 0) return;
	t.tv_sec = (time_t)s;
	t.tv_nsec = (long)((s - (double)t.tv_sec) * 1e9);
	while (nanosleep(&t, &t) != 0 && errno == EINTR) { }
}

static double tv_seconds(uint32_t code)
{
	int i;
	for (i = 0; i < COUNT(shutterSpeeds); i++)
		if ((uint32_t)shutterSpeeds[i].code == code) return shutterSpeeds[i].seconds;
	return pow(2.0, (56.0 - (double)code) / 8.0);
}

/* Nominal f-numbers of the lens's apertures (Av codes step 8 per stop from f/1 at 0x08); ISO
 * codes step 8 per stop from ISO 100 at 0x48. */
static double f_number(uint32_t code)
{
	static const double marked[] = { 2.8, 3.2, 3.5, 4, 4.5, 5.0, 5.6, 6.3, 7.1, 8, 9, 10, 11, 13,
		14, 16, 18, 20, 22 };
	int i;
	for (i = 0; i < COUNT(apertures); i++)
		if ((uint32_t)apertures[i] == code) return marked[i];
	return floor(pow(2.0, ((double)code - 8.0) / 16.0) * 10.0 + 0.5) / 10.0;
}

static int iso_speed(uint32_t code)
{
	double iso = code == 0 ? 400.0 : 100.0 * pow(2.0, ((double)code - 72.0) / 8.0);
	double step = iso < 1000 ? 10 : 100;
	return (int)(floor(iso / step + 0.5) * step);
}

/* The shutter speed reads Bulb while the dial is at B. */
static uint32_t current_tv(void)
{
	return value(PropID_AEMode) == AEMode_Bulb ? Tv_Bulb : value(PropID_Tv);
}

/* ---------------------------------------------------------------- events */

typedef struct Event { int kind; uint32_t event, a, b; void *ref; struct Event *next; } Event;

static Event *eventHead, *eventTail;
static int dispatcherRunning;
static pthread_cond_t eventArrived = PTHREAD_COND_INITIALIZER;

/* Runs the handlers outside the lock. It ends once the queue stays empty for a short while:
 * Mono waits at exit for a native thread that has called managed code, so none is kept idle. */
static void *dispatcher(void *unused)
{
	(void)unused;
	pthread_mutex_lock(&lock);
	for (;;) {
		Event *e = eventHead;
		uint32_t wanted;
		if (e == NULL) {
			struct timespec until;
			clock_gettime(CLOCK_REALTIME, &until);
			until.tv_nsec += 200000000;
			if (until.tv_nsec >= 1000000000) { until.tv_sec++; until.tv_nsec -= 1000000000; }
			pthread_cond_timedwait(&eventArrived, &lock, &until);
			if (eventHead != NULL) continue;
			dispatcherRunning = 0;
			pthread_mutex_unlock(&lock);
			return NULL;
		}
		eventHead = e->next;
		if (eventHead == NULL) eventTail = NULL;
		if (e->kind == 1 && propertyHandler != NULL && initialized) {
			PropertyHandler h = propertyHandler;
			void *context = propertyContext;
			wanted = propertyEvents;
			pthread_mutex_unlock(&lock);
			if (wanted == PropertyEvent_All || wanted == e->event) h(e->event, e->a, e->b, context);
			pthread_mutex_lock(&lock);
		} else if (e->kind == 2 && objectHandler != NULL && initialized) {
			ObjectHandler h = objectHandler;
			void *context = objectContext;
			wanted = objectEvents;
			pthread_mutex_unlock(&lock);
			if (wanted == ObjectEvent_All || wanted == e->event) h(e->event, e->ref, context);
			pthread_mutex_lock(&lock);
		} else if (e->kind == 3 && stateHandler != NULL && initialized) {
			StateHandler h = stateHandler;
			void *context = stateContext;
			wanted = stateEvents;
			pthread_mutex_unlock(&lock);
			if (wanted == StateEvent_All || wanted == e->event) h(e->event, e->a, context);
			pthread_mutex_lock(&lock);
		}
		free(e);
	}
}

/* Called with the lock held. */
static void raise_event(int kind, uint32_t event, uint32_t a, uint32_t b, void *ref)
{
	Event *e = calloc(1, sizeof(Event));
	if (e == NULL) return;
	e->kind = kind;
	e->event = event;
	e->a = a;
	e->b = b;
	e->ref = ref;
	if (eventTail != NULL) eventTail->next = e; else eventHead = e;
	eventTail = e;
	pthread_cond_signal(&eventArrived);
	if (!dispatcherRunning) {
		pthread_t thread;
		pthread_attr_t attributes;
		pthread_attr_init(&attributes);
		pthread_attr_setdetachstate(&attributes, PTHREAD_CREATE_DETACHED);
		if (pthread_create(&thread, &attributes, dispatcher, NULL) == 0) dispatcherRunning = 1;
		pthread_attr_destroy(&attributes);
	}
}

static void property_changed(uint32_t id, uint32_t param)
{
	raise_event(1, PropertyEvent_PropertyChanged, id, param, NULL);
}

/* ---------------------------------------------------------------- the sky */

typedef struct { float x, y, flux, r, g, b; } Star;
enum { STAR_COUNT = 450 };
static Star stars[STAR_COUNT];

static uint64_t next_random(uint64_t *state)
{
	uint64_t x = *state;
	x ^= x << 13;
	x ^= x >> 7;
	x ^= x << 17;
	return *state = x;
}

static double uniform(uint64_t *state) { return (double)(next_random(state) >> 11) / 9007199254740992.0; }

/* Sum of four uniforms, scaled to unit variance: close enough to a normal deviate for noise. */
static double gaussian(uint64_t *state)
{
	uint64_t r = next_random(state);
	double sum = (double)(r & 0xFFFF) + (double)((r >> 16) & 0xFFFF) + (double)((r >> 32) & 0xFFFF) + (double)(r >> 48);
	return (sum / 65535.0 - 2.0) * 1.7320508075688772;
}

/* A fixed field, so that every frame shows the same stars. Flux is electrons per second at
 * ISO 100 and f/5.6, spread over three orders of magnitude; colour follows a star temperature. */
static void make_sky(void)
{
	uint64_t state = 0x6D5A56DA3F1B2C97ull;
	int i;
	for (i = 0; i < STAR_COUNT; i++) {
		double t = uniform(&state);
		stars[i].x = (float)(uniform(&state) * SENSOR_W);
		stars[i].y = (float)(uniform(&state) * SENSOR_H);
		stars[i].flux = (float)(150.0 * pow(10.0, 3.2 * pow(uniform(&state), 3.0)));
		stars[i].r = (float)(0.75 + 0.5 * t);
		stars[i].g = 1.0f;
		stars[i].b = (float)(1.25 - 0.5 * t);
	}
}

typedef struct {
	double seconds;
	int exposed;
	uint32_t mode, tv, av, iso, quality;
	int focus;
	unsigned seed;
	time_t when;
	char artist[64], copyright[64], serial[64];
} Shot;

/* Electrons per second per unit of star flux for the shot's ISO and aperture. */
static double gain(uint32_t iso, uint32_t av)
{
	double f = f_number(av);
	return (iso_speed(iso) / 100.0) * (5.6 * 5.6) / (f * f);
}

/* Renders the sensor window [x0, x0 + w / scale) x [y0, y0 + h / scale) into w x h RGB floats on
 * the raw scale (0 .. RAW_WHITE): sky background, Gaussian stars whose width grows with the
 * distance of the focuser from best focus, photon and read noise. */
static void render(float *rgb, int w, int h, double x0, double y0, double scale, double signal, int focus, unsigned seed)
{
	uint64_t state = 0x9E3779B97F4A7C15ull ^ ((uint64_t)seed * 0x2545F4914F6CDD1Dull);
	double sigma = (1.2 + 0.35 * abs(focus)) * scale;
	double sky = 6.0 * signal;
	int i, x, y;
	if (sigma < 0.6) sigma = 0.6;
	for (i = 0; i < w * h * 3; i += 3) {
		rgb[i] = (float)(sky * 0.9);
		rgb[i + 1] = (float)sky;
		rgb[i + 2] = (float)(sky * 1.15);
	}
	for (i = 0; i < STAR_COUNT; i++) {
		double cx = (stars[i].x - x0) * scale, cy = (stars[i].y - y0) * scale;
		double amplitude = stars[i].flux * signal * scale * scale / (6.283185307179586 * sigma * sigma);
		int reach = (int)(4.0 * sigma) + 1;
		if (cx < -reach || cy < -reach || cx > w + reach || cy > h + reach) continue;
		for (y = (int)cy - reach; y <= (int)cy + reach; y++) {
			if (y < 0 || y >= h) continue;
			for (x = (int)cx - reach; x <= (int)cx + reach; x++) {
				double dx = x + 0.5 - cx, dy = y + 0.5 - cy, v;
				float *p;
				if (x < 0 || x >= w) continue;
				v = amplitude * exp(-(dx * dx + dy * dy) / (2.0 * sigma * sigma));
				p = rgb + 3 * (y * w + x);
				p[0] += (float)(v * stars[i].r);
				p[1] += (float)(v * stars[i].g);
				p[2] += (float)(v * stars[i].b);
			}
		}
	}
	for (i = 0; i < w * h * 3; i++) {
		double v = rgb[i] + gaussian(&state) * sqrt(rgb[i] + 25.0);
		rgb[i] = (float)(v < 0 ? 0 : v > RAW_WHITE ? RAW_WHITE : v);
	}
}

/* Display form: a gamma curve on the raw scale, as the camera's JPEG engine would give. */
static unsigned char curve[RAW_WHITE + 1];
static pthread_once_t curveMade = PTHREAD_ONCE_INIT;

static void make_curve(void)
{
	int i;
	for (i = 0; i <= RAW_WHITE; i++) curve[i] = (unsigned char)(255.0 * pow((double)i / RAW_WHITE, 1.0 / 2.2) + 0.5);
}

static void to_8bit(const float *rgb, unsigned char *out, size_t n)
{
	size_t i;
	pthread_once(&curveMade, make_curve);
	for (i = 0; i < n; i++) out[i] = curve[(int)rgb[i]];
}

/* ---------------------------------------------------------------- TIFF and EXIF */

enum { T_BYTE = 1, T_ASCII = 2, T_SHORT = 3, T_LONG = 4, T_RATIONAL = 5, T_UNDEFINED = 7 };

typedef struct { uint16_t tag, type; uint32_t count; uint32_t data[4]; const void *bytes; } Entry;
typedef struct { Entry entries[24]; int count; } Ifd;

static size_t type_size(int type) { return type == T_SHORT ? 2 : type == T_LONG ? 4 : type == T_RATIONAL ? 8 : 1; }

static Entry *ifd_add(Ifd *ifd, uint16_t tag, uint16_t type, uint32_t count)
{
	Entry *e = &ifd->entries[ifd->count++];
	int i;
	memset(e, 0, sizeof(*e));
	e->tag = tag;
	e->type = type;
	e->count = count;
	for (i = ifd->count - 1; i > 0 && ifd->entries[i - 1].tag > tag; i--) {
		Entry t = ifd->entries[i];
		ifd->entries[i] = ifd->entries[i - 1];
		ifd->entries[i - 1] = t;
		e = &ifd->entries[i - 1];
	}
	return e;
}

static void ifd_ascii(Ifd *ifd, uint16_t tag, const char *text)
{
	if (text != NULL && *text) ifd_add(ifd, tag, T_ASCII, (uint32_t)strlen(text) + 1)->bytes = text;
}

static Entry *ifd_long(Ifd *ifd, uint16_t tag, uint32_t v) { Entry *e = ifd_add(ifd, tag, T_LONG, 1); e->data[0] = v; return e; }
static void ifd_short(Ifd *ifd, uint16_t tag, uint32_t v) { ifd_add(ifd, tag, T_SHORT, 1)->data[0] = v; }
static void ifd_rational(Ifd *ifd, uint16_t tag, uint32_t n, uint32_t d) { Entry *e = ifd_add(ifd, tag, T_RATIONAL, 1); e->data[0] = n; e->data[1] = d; }

static size_t entry_bytes(const Entry *e) { return type_size(e->type) * e->count; }

static size_t ifd_size(const Ifd *ifd)
{
	size_t n = 2 + 12 * (size_t)ifd->count + 4;
	int i;
	for (i = 0; i < ifd->count; i++) {
		size_t b = entry_bytes(&ifd->entries[i]);
		if (b > 4) n += (b + 1) & ~(size_t)1;
	}
	return n;
}

static void entry_value(Buf *b, const Entry *e)
{
	uint32_t i;
	if (e->bytes != NULL) { buf_put(b, e->bytes, entry_bytes(e)); return; }
	for (i = 0; i < e->count * (e->type == T_RATIONAL ? 2 : 1) && i < 4; i++) {
		if (e->type == T_SHORT) buf_le16(b, e->data[i]); else buf_le32(b, e->data[i]);
	}
}

/* Writes the IFD at the end of b, with its out-of-line values right behind it; offsets count from
 * the TIFF header at b->p + start. */
static void ifd_write(Buf *b, size_t start, const Ifd *ifd, uint32_t next)
{
	size_t extra = b->len - start + 2 + 12 * (size_t)ifd->count + 4;
	int i;
	buf_le16(b, (unsigned)ifd->count);
	for (i = 0; i < ifd->count; i++) {
		const Entry *e = &ifd->entries[i];
		size_t n = entry_bytes(e);
		buf_le16(b, e->tag);
		buf_le16(b, e->type);
		buf_le32(b, e->count);
		if (n <= 4) {
			size_t at = b->len;
			entry_value(b, e);
			while (b->len < at + 4) buf_u8(b, 0);
		} else {
			buf_le32(b, (uint32_t)extra);
			extra += (n + 1) & ~(size_t)1;
		}
	}
	buf_le32(b, next);
	for (i = 0; i < ifd->count; i++) {
		const Entry *e = &ifd->entries[i];
		size_t n = entry_bytes(e);
		if (n <= 4) continue;
		entry_value(b, e);
		if (n & 1) buf_u8(b, 0);
	}
}

static void exif_time(time_t when, char *text)
{
	struct tm t;
	localtime_r(&when, &t);
	strftime(text, 20, "%Y:%m:%d %H:%M:%S", &t);
}

/* The tags a camera records for the shot: IFD0 (make, model, date, artist, copyright) and the
 * EXIF IFD (exposure time, f-number, ISO, dates, body serial). */
static void exif_ifds(const Shot *shot, char *dateText, Ifd *ifd0, Ifd *exif)
{
	double t = shot->seconds;
	exif_time(shot->when, dateText);
	ifd_ascii(ifd0, 271, "Canon");
	ifd_ascii(ifd0, 272, MODEL_NAME);
	ifd_short(ifd0, 274, 1);
	ifd_ascii(ifd0, 306, dateText);
	ifd_ascii(ifd0, 315, shot->artist);
	ifd_ascii(ifd0, 33432, shot->copyright);
	ifd_long(ifd0, 34665, 0);
	if (t >= 0.95) ifd_rational(exif, 33434, (uint32_t)floor(t * 10 + 0.5), 10);
	else ifd_rational(exif, 33434, 1, (uint32_t)floor(1.0 / t + 0.5));
	ifd_rational(exif, 33437, (uint32_t)floor(f_number(shot->av) * 10 + 0.5), 10);
	ifd_short(exif, 34850, shot->mode == AEMode_Manual || shot->mode == AEMode_Bulb ? 1 : shot->mode == AEMode_Tv ? 4 : shot->mode == AEMode_Av ? 3 : 2);
	ifd_short(exif, 34855, (uint32_t)iso_speed(shot->iso));
	ifd_add(exif, 36864, T_UNDEFINED, 4)->bytes = "0230";
	ifd_ascii(exif, 36867, dateText);
	ifd_ascii(exif, 36868, dateText);
	ifd_ascii(exif, 42033, shot->serial);
}

static Entry *find_entry(Ifd *ifd, uint16_t tag)
{
	int i;
	for (i = 0; i < ifd->count; i++)
		if (ifd->entries[i].tag == tag) return &ifd->entries[i];
	return NULL;
}

/* "Exif\0\0" and a little-endian TIFF holding IFD0 and the EXIF IFD. */
static void exif_segment(Buf *out, const Shot *shot)
{
	Ifd ifd0 = { 0 }, exif = { 0 };
	char dateText[20];
	size_t start;
	exif_ifds(shot, dateText, &ifd0, &exif);
	buf_put(out, "Exif\0\0", 6);
	start = out->len;
	buf_put(out, "II*\0", 4);
	buf_le32(out, 8);
	find_entry(&ifd0, 34665)->data[0] = (uint32_t)(8 + ifd_size(&ifd0));
	ifd_write(out, start, &ifd0, 0);
	ifd_write(out, start, &exif, 0);
}

/* ---------------------------------------------------------------- JPEG (Debian's libjpeg) */

static int jpeg_encode(Buf *out, const unsigned char *rgb, int w, int h, int quality, const Buf *app1)
{
	struct jpeg_compress_struct c;
	struct jpeg_error_mgr errors;
	unsigned char *memory = NULL;
	unsigned long size = 0;
	JSAMPROW row;
	c.err = jpeg_std_error(&errors);
	jpeg_create_compress(&c);
	jpeg_mem_dest(&c, &memory, &size);
	c.image_width = (JDIMENSION)w;
	c.image_height = (JDIMENSION)h;
	c.input_components = 3;
	c.in_color_space = JCS_RGB;
	jpeg_set_defaults(&c);
	jpeg_set_quality(&c, quality, TRUE);
	if (app1 != NULL) c.write_JFIF_header = FALSE;
	jpeg_start_compress(&c, TRUE);
	if (app1 != NULL) jpeg_write_marker(&c, JPEG_APP0 + 1, app1->p, (unsigned)app1->len);
	while (c.next_scanline < c.image_height) {
		row = (JSAMPROW)(rgb + (size_t)c.next_scanline * (size_t)w * 3);
		jpeg_write_scanlines(&c, &row, 1);
	}
	jpeg_finish_compress(&c);
	jpeg_destroy_compress(&c);
	buf_put(out, memory, size);
	free(memory);
	return size > 0;
}

/* Box-filtered downscale of 8-bit RGB by an integer factor. */
static unsigned char *shrink(const unsigned char *rgb, int w, int h, int factor, int *ow, int *oh)
{
	int x, y, i, j, c;
	unsigned char *out;
	*ow = w / factor;
	*oh = h / factor;
	out = malloc((size_t)*ow * (size_t)*oh * 3);
	if (out == NULL) return NULL;
	for (y = 0; y < *oh; y++)
		for (x = 0; x < *ow; x++)
			for (c = 0; c < 3; c++) {
				unsigned sum = 0;
				for (j = 0; j < factor; j++)
					for (i = 0; i < factor; i++) sum += rgb[3 * ((size_t)(y * factor + j) * (size_t)w + (size_t)(x * factor + i)) + (size_t)c];
				out[3 * ((size_t)y * (size_t)*ow + (size_t)x) + (size_t)c] = (unsigned char)(sum / (unsigned)(factor * factor));
			}
	return out;
}

/* ---------------------------------------------------------------- CR2 (lossless JPEG raw) */

typedef struct { Buf *out; uint32_t bits; int count; } BitWriter;

static void put_bits(BitWriter *w, uint32_t value, int n)
{
	while (n-- > 0) {
		w->bits = (w->bits << 1) | ((value >> n) & 1);
		if (++w->count == 8) {
			buf_u8(w->out, w->bits & 0xFF);
			if ((w->bits & 0xFF) == 0xFF) buf_u8(w->out, 0);
			w->bits = 0;
			w->count = 0;
		}
	}
}

/* Lossless JPEG (SOF3), predictor 1, two interleaved components per line as Canon raws are
 * stored. One Huffman table gives every difference category 0..16 a 5-bit code. */
static void ljpeg_encode(Buf *out, const uint16_t *raw, int w, int h, int precision)
{
	enum { COMPONENTS = 2 };
	BitWriter bw = { out, 0, 0 };
	int x, y, c, s;
	buf_be16(out, 0xFFD8);
	buf_be16(out, 0xFFC4);
	buf_be16(out, 2 + 1 + 16 + 17);
	buf_u8(out, 0x00);
	for (s = 1; s <= 16; s++) buf_u8(out, s == 5 ? 17 : 0);
	for (s = 0; s <= 16; s++) buf_u8(out, (unsigned)s);
	buf_be16(out, 0xFFC3);
	buf_be16(out, 8 + 3 * COMPONENTS);
	buf_u8(out, (unsigned)precision);
	buf_be16(out, (unsigned)h);
	buf_be16(out, (unsigned)(w / COMPONENTS));
	buf_u8(out, COMPONENTS);
	for (c = 0; c < COMPONENTS; c++) { buf_u8(out, (unsigned)c + 1); buf_u8(out, 0x11); buf_u8(out, 0); }
	buf_be16(out, 0xFFDA);
	buf_be16(out, 6 + 2 * COMPONENTS);
	buf_u8(out, COMPONENTS);
	for (c = 0; c < COMPONENTS; c++) { buf_u8(out, (unsigned)c + 1); buf_u8(out, 0x00); }
	buf_u8(out, 1);
	buf_u8(out, 0);
	buf_u8(out, 0);
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			int sample = raw[(size_t)y * (size_t)w + (size_t)x], predicted, d, magnitude, category = 0;
			if (x >= COMPONENTS) predicted = raw[(size_t)y * (size_t)w + (size_t)x - COMPONENTS];
			else if (y > 0) predicted = raw[(size_t)(y - 1) * (size_t)w + (size_t)x];
			else predicted = 1 << (precision - 1);
			d = sample - predicted;
			for (magnitude = abs(d); magnitude; magnitude >>= 1) category++;
			put_bits(&bw, (uint32_t)category, 5);
			if (category > 0 && category < 16) put_bits(&bw, (uint32_t)(d < 0 ? d - 1 : d) & ((1u << category) - 1), category);
		}
	if (bw.count) put_bits(&bw, 0x7F, 8 - bw.count);
	buf_be16(out, 0xFFD9);
}

/* Canon's TIFF layout: IFD0 with the full-size JPEG preview and the EXIF IFD, IFD1 with a JPEG
 * thumbnail, IFD2 with a small uncompressed RGB image, IFD3 with the lossless JPEG raw; the
 * header carries "CR", version 2 and the offset of IFD3. */
static void cr2_write(Buf *out, const Shot *shot, const uint16_t *raw, const Buf *preview, int pw, int ph,
	const Buf *thumb, const unsigned char *small, int sw, int sh)
{
	static const uint16_t rgbBits[3] = { 8, 8, 8 };
	Ifd ifd0 = { 0 }, exif = { 0 }, ifd1 = { 0 }, ifd2 = { 0 }, ifd3 = { 0 };
	Buf lossless = { 0 };
	char dateText[20];
	uint32_t at0, atExif, at1, at2, at3, blobs;
	size_t smallBytes = (size_t)sw * (size_t)sh * 3;

	ljpeg_encode(&lossless, raw, SENSOR_W, SENSOR_H, 14);
	exif_ifds(shot, dateText, &ifd0, &exif);
	ifd_long(&ifd0, 256, (uint32_t)pw);
	ifd_long(&ifd0, 257, (uint32_t)ph);
	ifd_add(&ifd0, 258, T_SHORT, 3)->bytes = rgbBits;
	ifd_short(&ifd0, 259, 6);
	ifd_long(&ifd0, 273, 0);
	ifd_long(&ifd0, 279, (uint32_t)preview->len);
	ifd_short(&ifd1, 259, 6);
	ifd_long(&ifd1, 513, 0);
	ifd_long(&ifd1, 514, (uint32_t)thumb->len);
	ifd_long(&ifd2, 256, (uint32_t)sw);
	ifd_long(&ifd2, 257, (uint32_t)sh);
	ifd_add(&ifd2, 258, T_SHORT, 3)->bytes = rgbBits;
	ifd_short(&ifd2, 259, 1);
	ifd_short(&ifd2, 262, 2);
	ifd_long(&ifd2, 273, 0);
	ifd_short(&ifd2, 277, 3);
	ifd_long(&ifd2, 278, (uint32_t)sh);
	ifd_long(&ifd2, 279, (uint32_t)smallBytes);
	ifd_short(&ifd3, 259, 6);
	ifd_long(&ifd3, 273, 0);
	ifd_long(&ifd3, 279, (uint32_t)lossless.len);

	at0 = 16;
	atExif = at0 + (uint32_t)ifd_size(&ifd0);
	at1 = atExif + (uint32_t)ifd_size(&exif);
	at2 = at1 + (uint32_t)ifd_size(&ifd1);
	at3 = at2 + (uint32_t)ifd_size(&ifd2);
	blobs = at3 + (uint32_t)ifd_size(&ifd3);
	find_entry(&ifd0, 34665)->data[0] = atExif;
	find_entry(&ifd0, 273)->data[0] = blobs;
	find_entry(&ifd1, 513)->data[0] = blobs + (uint32_t)preview->len;
	find_entry(&ifd2, 273)->data[0] = blobs + (uint32_t)(preview->len + thumb->len);
	find_entry(&ifd3, 273)->data[0] = blobs + (uint32_t)(preview->len + thumb->len + smallBytes);

	buf_put(out, "II*\0", 4);
	buf_le32(out, at0);
	buf_put(out, "CR\x02\0", 4);
	buf_le32(out, at3);
	ifd_write(out, 0, &ifd0, at1);
	ifd_write(out, 0, &exif, 0);
	ifd_write(out, 0, &ifd1, at2);
	ifd_write(out, 0, &ifd2, at3);
	ifd_write(out, 0, &ifd3, 0);
	buf_put(out, preview->p, preview->len);
	buf_put(out, thumb->p, thumb->len);
	buf_put(out, small, smallBytes);
	buf_put(out, lossless.p, lossless.len);
	buf_free(&lossless);
}

/* ---------------------------------------------------------------- shots */

/* Size code of an image quality (bits 24..31) as a divisor of the sensor size. */
static int size_divisor(uint32_t sizeCode)
{
	switch (sizeCode) {
	case 0: return 1;
	case 1: case 5: case 6: return 2;
	default: return 4;
	}
}

static int is_raw_format(uint32_t format) { return format == 2 || format == 4 || format == 6; }

static Item *new_item(const char *extension, uint32_t format, Buf *data)
{
	Item *item = ref_new(K_ITEM, sizeof(Item));
	if (item == NULL) { buf_free(data); return NULL; }
	snprintf(item->name, sizeof(item->name), "IMG_%04d.%s", fileNumber, extension);
	item->format = format;
	item->data = *data;
	item->pending = 1;
	return item;
}

/* Called with the lock held: counts the shot and, when the camera saves to the computer, offers
 * its files to the object handler, announcing the transfer job first. */
static void shot_done(Item **items, int count)
{
	Property *counter = property(PropID_ShutterCounter);
	int i, toHost = (value(PropID_SaveTo) & SaveTo_Host) && objectHandler != NULL;
	counter->value++;
	fileNumber = fileNumber % 9999 + 1;
	for (i = 0; i < count; i++) {
		if (items[i] == NULL) continue;
		if (!toHost) { ref_free(&items[i]->ref); continue; }
		if (pendingItems++ == 0) raise_event(3, StateEvent_JobStatusChanged, 1, 0, NULL);
		raise_event(2, ObjectEvent_DirItemRequestTransfer, 0, 0, items[i]);
	}
	capturing = 0;
}

/* The JPEG file: the picture scaled down by the size's divisor, with its EXIF segment. */
static int make_jpeg(Buf *data, const Shot *shot, const unsigned char *rgb, int divisor, int quality)
{
	Buf app1 = { 0 };
	int w = SENSOR_W, h = SENSOR_H, made = 0;
	unsigned char *scaled = divisor > 1 ? shrink(rgb, SENSOR_W, SENSOR_H, divisor, &w, &h) : (unsigned char *)rgb;
	exif_segment(&app1, shot);
	if (scaled != NULL) made = jpeg_encode(data, scaled, w, h, quality, &app1);
	if (scaled != rgb) free(scaled);
	buf_free(&app1);
	return made;
}

/* The CR2 file: the RGGB Bayer mosaic of the light that reached the sensor, weighted by the
 * sensor's response to red, green and blue under daylight, with a full-size preview, a thumbnail
 * and a small RGB image of the picture. */
static int make_cr2(Buf *data, const Shot *shot, const float *light, const unsigned char *rgb)
{
	uint16_t *raw = malloc((size_t)SENSOR_W * SENSOR_H * sizeof(uint16_t));
	Buf preview = { 0 }, thumb = { 0 };
	int tw, th, sw, sh, x, y, made = 0;
	unsigned char *thumbRgb = shrink(rgb, SENSOR_W, SENSOR_H, 12, &tw, &th);
	unsigned char *small = shrink(rgb, SENSOR_W, SENSOR_H, 8, &sw, &sh);
	if (raw != NULL && thumbRgb != NULL && small != NULL) {
		for (y = 0; y < SENSOR_H; y++)
			for (x = 0; x < SENSOR_W; x++) {
				static const float response[3] = { 0.45f, 1.0f, 0.70f };
				int c = (y & 1) + (x & 1);
				raw[(size_t)y * SENSOR_W + (size_t)x] = (uint16_t)(light[3 * ((size_t)y * SENSOR_W + (size_t)x) + (size_t)c] * response[c] + 0.5f);
			}
		if (jpeg_encode(&preview, rgb, SENSOR_W, SENSOR_H, 90, NULL) && jpeg_encode(&thumb, thumbRgb, tw, th, 85, NULL)) {
			cr2_write(data, shot, raw, &preview, SENSOR_W, SENSOR_H, &thumb, small, sw, sh);
			made = 1;
		}
	}
	free(raw);
	free(thumbRgb);
	free(small);
	buf_free(&preview);
	buf_free(&thumb);
	return made;
}

/* Makes the files of one image quality code: bits 20..23 give the format of the first file
 * (1 JPEG, 6 CR2) and bits 24..31 its size, 16..19 its JPEG quality; the low half word
 * describes a second file the same way unless it is 0xFF0F. */
static void *expose(void *argument)
{
	Shot *shot = argument;
	uint32_t q = shot->quality;
	int files = (q & 0xFFFF) != 0xFF0F ? 2 : 1, i;
	size_t n = (size_t)SENSOR_W * SENSOR_H;
	float *light = malloc(n * 3 * sizeof(float));
	unsigned char *rgb = malloc(n * 3);
	Item *items[2] = { NULL, NULL };

	if (!shot->exposed) sleep_seconds(shot->seconds);
	if (light != NULL && rgb != NULL) {
		render(light, SENSOR_W, SENSOR_H, 0, 0, 1.0, shot->seconds * gain(shot->iso, shot->av), shot->focus, shot->seed);
		to_8bit(light, rgb, n * 3);
	}
	for (i = 0; i < files && light != NULL && rgb != NULL; i++) {
		uint32_t code = i == 0 ? q >> 16 : q & 0xFFFF;
		uint32_t format = (code >> 4) & 0xF, sizeCode = code >> 8, fine = (code & 0xF) == 3;
		int raw = is_raw_format(format), made = 0;
		Buf data = { 0 };
		if (raw) made = make_cr2(&data, shot, light, rgb);
		else made = make_jpeg(&data, shot, rgb, size_divisor(sizeCode), fine ? 95 : 80);
		pthread_mutex_lock(&lock);
		if (made) items[i] = new_item(raw ? "CR2" : "JPG", raw ? 0xB103 : 0x3801, &data);
		else buf_free(&data);
		pthread_mutex_unlock(&lock);
	}
	free(light);
	free(rgb);
	pthread_mutex_lock(&lock);
	shot_done(items, files);
	pthread_mutex_unlock(&lock);
	free(shot);
	return NULL;
}

/* Called with the lock held: fixes the settings of the shot at the moment the shutter opens. */
static uint32_t start_shot(double seconds, int exposed)
{
	Shot *shot = calloc(1, sizeof(Shot));
	pthread_t thread;
	pthread_attr_t attributes;
	if (shot == NULL) return ERR_MEM_ALLOC_FAILED;
	shot->seconds = seconds;
	shot->exposed = exposed;
	shot->mode = value(PropID_AEMode);
	shot->tv = current_tv();
	shot->av = value(PropID_Av);
	shot->iso = value(PropID_ISOSpeed);
	shot->quality = value(PropID_ImageQuality);
	shot->focus = focusPosition;
	shot->seed = ++shotCounter;
	shot->when = time(NULL);
	snprintf(shot->artist, sizeof(shot->artist), "%s", property(PropID_Artist)->text);
	snprintf(shot->copyright, sizeof(shot->copyright), "%s", property(PropID_Copyright)->text);
	snprintf(shot->serial, sizeof(shot->serial), "%s", property(PropID_BodyIDEx)->text);
	capturing = 1;
	pthread_attr_init(&attributes);
	pthread_attr_setdetachstate(&attributes, PTHREAD_CREATE_DETACHED);
	if (pthread_create(&thread, &attributes, expose, shot) != 0) {
		capturing = 0;
		free(shot);
		pthread_attr_destroy(&attributes);
		return ERR_INTERNAL_ERROR;
	}
	pthread_attr_destroy(&attributes);
	return ERR_OK;
}

/* Timed exposure: the shutter speed in M and Tv, a metered 1/60 s in P and Av. */
static uint32_t take_picture(void)
{
	uint32_t mode = value(PropID_AEMode);
	if (capturing || bulbRunning) return ERR_DEVICE_BUSY;
	if (current_tv() == Tv_Bulb) return ERR_OPERATION_REFUSED;
	return start_shot(mode == AEMode_Manual || mode == AEMode_Tv ? tv_seconds(value(PropID_Tv)) : 1 / 60.0, 0);
}

/* Reports the open bulb's seconds once a second, as the camera does. */
static void *bulb_clock(void *argument)
{
	unsigned generation = (unsigned)(uintptr_t)argument;
	uint32_t reported = 0;
	for (;;) {
		double elapsed;
		sleep_seconds(0.05);
		pthread_mutex_lock(&lock);
		if (!bulbRunning || bulbGeneration != generation) { pthread_mutex_unlock(&lock); return NULL; }
		elapsed = seconds_since(&bulbStart);
		if ((uint32_t)elapsed > reported) {
			reported = (uint32_t)elapsed;
			raise_event(3, StateEvent_BulbExposureTime, reported, 0, NULL);
		}
		pthread_mutex_unlock(&lock);
	}
}

static uint32_t bulb_start(void)
{
	pthread_t thread;
	pthread_attr_t attributes;
	if (capturing || bulbRunning) return ERR_DEVICE_BUSY;
	if (current_tv() != Tv_Bulb) return ERR_OPERATION_REFUSED;
	bulbRunning = 1;
	bulbGeneration++;
	clock_gettime(CLOCK_MONOTONIC, &bulbStart);
	pthread_attr_init(&attributes);
	pthread_attr_setdetachstate(&attributes, PTHREAD_CREATE_DETACHED);
	pthread_create(&thread, &attributes, bulb_clock, (void *)(uintptr_t)bulbGeneration);
	pthread_attr_destroy(&attributes);
	return ERR_OK;
}

/* Ends the bulb; the shot has already been exposed for the time it stayed open. */
static uint32_t bulb_end(void)
{
	if (!bulbRunning) return ERR_OPERATION_REFUSED;
	bulbRunning = 0;
	return start_shot(seconds_since(&bulbStart), 1);
}

/* The camera's remote release socket. The DSUSB and DSUSB2 cable stand-ins (ShoestringDSUSB.c),
 * loaded into the same process, find this function by name with dlsym and call it when their
 * cable closes (pressed 1) or opens (0) the release contacts. A press does what the shutter button
 * fully down does: at B the shutter stays open until the cable lets go, otherwise one picture at
 * the set shutter speed; with mirror lockup on, the first press only raises the mirror. The shot
 * takes the ISO and aperture set, and its files are offered as after a release over USB. */
EXPORT void EdsStandInCableRelease(int pressed)
{
	static int mirrorRaised;
	pthread_mutex_lock(&lock);
	if (!pressed) { if (bulbRunning) bulb_end(); }
	else if (value(PropID_MirrorUpSetting) && !mirrorRaised) mirrorRaised = 1;
	else {
		mirrorRaised = 0;
		if (current_tv() == Tv_Bulb) bulb_start(); else take_picture();
	}
	pthread_mutex_unlock(&lock);
}

/* ---------------------------------------------------------------- dcraw hand-off */

/* Runs dcraw and reads the PPM it writes to standard output. */
static unsigned char *dcraw_decode(const char *path, int half, int *w, int *h)
{
	int pipeEnds[2], status, maxValue = 0, offset = 0;
	pid_t child;
	Buf out = { 0 };
	unsigned char chunk[65536], *rgb = NULL;
	ssize_t n;
	if (pipe(pipeEnds) != 0) return NULL;
	child = fork();
	if (child < 0) { close(pipeEnds[0]); close(pipeEnds[1]); return NULL; }
	if (child == 0) {
		int quiet = open("/dev/null", O_WRONLY);
		dup2(pipeEnds[1], 1);
		if (quiet >= 0) dup2(quiet, 2);
		close(pipeEnds[0]);
		close(pipeEnds[1]);
		if (half) execlp("dcraw", "dcraw", "-c", "-h", path, (char *)NULL);
		else execlp("dcraw", "dcraw", "-c", path, (char *)NULL);
		_exit(127);
	}
	close(pipeEnds[1]);
	while ((n = read(pipeEnds[0], chunk, sizeof(chunk))) > 0 || (n < 0 && errno == EINTR))
		if (n > 0) buf_put(&out, chunk, (size_t)n);
	close(pipeEnds[0]);
	while (waitpid(child, &status, 0) < 0 && errno == EINTR) { }
	buf_u8(&out, 0);
	if (out.len > 16 && sscanf((char *)out.p, "P6 %d %d %d%n", w, h, &maxValue, &offset) == 3 && maxValue == 255
		&& *w > 0 && *h > 0 && out.len - 1 >= (size_t)offset + 1 + (size_t)*w * (size_t)*h * 3) {
		rgb = malloc((size_t)*w * (size_t)*h * 3);
		if (rgb != NULL) memcpy(rgb, out.p + offset + 1, (size_t)*w * (size_t)*h * 3);
	}
	buf_free(&out);
	return rgb;
}

/* Decodes the image for the source on first use: the full view at full size, the thumbnail and
 * preview at half size. */
static int image_decode(Image *image, uint32_t source)
{
	if (source > 2) return 0;
	if (image->rgb[source] == NULL)
		image->rgb[source] = dcraw_decode(image->path, source != 0, &image->width[source], &image->height[source]);
	return image->rgb[source] != NULL;
}

/* ================================================================ exported functions */

typedef struct { char portName[256]; char deviceDescription[256]; uint32_t deviceSubType, reserved; } DeviceInfo;
typedef struct { uint32_t size; int32_t isFolder; uint32_t groupId, option; char fileName[256]; uint32_t format; } DirectoryItemInfo;
typedef struct { int32_t form; uint32_t access; int32_t numElements; int32_t propDesc[128]; } PropertyDesc;
typedef struct { int32_t numberOfFreeClusters, bytesPerSector, reset; } Capacity;
typedef struct { int32_t x, y, width, height; } Rect;
typedef struct { int32_t width, height; } Size;
typedef struct { uint32_t width, height, numOfComponents, componentDepth; Rect effectiveRect; uint32_t reserved1, reserved2; } ImageInfo;

EXPORT uint32_t EdsInitializeSDK(void)
{
	pthread_mutex_lock(&lock);
	if (!initialized) make_sky();
	initialized = 1;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsTerminateSDK(void)
{
	pthread_mutex_lock(&lock);
	initialized = 0;
	sessionOpen = 0;
	bulbRunning = 0;
	propertyHandler = NULL;
	objectHandler = NULL;
	stateHandler = NULL;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsRelease(void *ref)
{
	Ref *r;
	uint32_t result = ERR_OK;
	pthread_mutex_lock(&lock);
	r = ref_find(ref, 0);
	if (r == NULL) result = ERR_INVALID_HANDLE;
	else if (r != &camera && --r->refs <= 0) ref_free(r);
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetCameraList(void **list)
{
	uint32_t result = ERR_OK;
	if (list == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	*list = initialized ? ref_new(K_LIST, sizeof(Ref)) : NULL;
	if (*list == NULL) result = initialized ? ERR_MEM_ALLOC_FAILED : ERR_INTERNAL_ERROR;
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetChildCount(void *ref, int32_t *count)
{
	uint32_t result = ERR_OK;
	if (count == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	if (ref_find(ref, K_LIST) != NULL) *count = 1;
	else if (ref_find(ref, 0) != NULL) *count = 0;
	else result = ERR_INVALID_HANDLE;
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetChildAtIndex(void *ref, int32_t index, void **child)
{
	uint32_t result = ERR_OK;
	if (child == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	if (ref_find(ref, K_LIST) == NULL) result = ERR_INVALID_HANDLE;
	else if (index != 0) result = ERR_INVALID_INDEX;
	else { camera.refs++; *child = &camera; }
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetDeviceInfo(void *ref, DeviceInfo *info)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	if (info == NULL) return ERR_INVALID_POINTER;
	memset(info, 0, sizeof(*info));
	snprintf(info->portName, sizeof(info->portName), "usb:stand-in:001");
	snprintf(info->deviceDescription, sizeof(info->deviceDescription), "%s", MODEL_NAME);
	info->deviceSubType = 1;
	info->reserved = MODEL_CODE ^ 824475195u;
	return ERR_OK;
}

EXPORT uint32_t EdsOpenSession(void *ref)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	sessionOpen = initialized;
	pthread_mutex_unlock(&lock);
	return sessionOpen ? ERR_OK : ERR_INTERNAL_ERROR;
}

EXPORT uint32_t EdsCloseSession(void *ref)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	sessionOpen = 0;
	bulbRunning = 0;
	uiLocks = 0;
	property(PropID_Evf_OutputDevice)->value = EvfOutputDevice_TFT;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

/* Checks the camera handle and the session, and takes the lock when both are good. */
static uint32_t enter_camera(void *ref)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	if (sessionOpen) return ERR_OK;
	pthread_mutex_unlock(&lock);
	return ERR_SESSION_NOT_OPEN;
}

/* Size and type of a property; the custom functions take their number as the parameter. */
static uint32_t describe(uint32_t id, int *type, int32_t *size, Property **found)
{
	Property *p = property(id);
	*found = p;
	if (id == PropID_CFn) { *type = TYPE_UINT32; *size = 4; return ERR_OK; }
	if (p == NULL) return ERR_PROPERTIES_UNAVAILABLE;
	*type = p->type;
	*size = p->type == TYPE_STRING ? (int32_t)strlen(p->text) + 1 : p->type == TYPE_POINT ? 8 : 4;
	return ERR_OK;
}

static uint32_t *custom_function(int32_t number)
{
	int i;
	for (i = 0; i < customFunctionCount; i++)
		if (customFunctions[i].number == number) return &customFunctions[i].value;
	if (customFunctionCount == COUNT(customFunctions)) return NULL;
	customFunctions[customFunctionCount].number = number;
	customFunctions[customFunctionCount].value = 0;
	return &customFunctions[customFunctionCount++].value;
}

EXPORT uint32_t EdsGetPropertySize(void *ref, uint32_t id, int32_t param, int32_t *type, int32_t *size)
{
	uint32_t result = enter_camera(ref);
	Property *p;
	int t = 0;
	int32_t s = 0;
	(void)param;
	if (result != ERR_OK) return result;
	result = describe(id, &t, &s, &p);
	if (result == ERR_OK) {
		if (type != NULL) *type = t;
		if (size != NULL) *size = s;
	}
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetPropertyData(void *ref, uint32_t id, int32_t param, int32_t size, void *data)
{
	uint32_t result = enter_camera(ref);
	Property *p;
	int type;
	int32_t needed;
	if (result != ERR_OK) return result;
	result = describe(id, &type, &needed, &p);
	if (result == ERR_OK && data == NULL) result = ERR_INVALID_POINTER;
	else if (result == ERR_OK && type != TYPE_STRING && size < needed) result = ERR_INVALID_LENGTH;
	else if (result == ERR_OK) {
		if (id == PropID_CFn) {
			uint32_t *v = custom_function(param);
			uint32_t value = v != NULL ? *v : 0;
			memcpy(data, &value, 4);
		} else if (type == TYPE_STRING) {
			if (size > 0) { strncpy(data, p->text, (size_t)size - 1); ((char *)data)[size - 1] = 0; }
		} else if (type == TYPE_POINT) memcpy(data, p->point, 8);
		else {
			uint32_t v = id == PropID_Tv ? current_tv() : p->value;
			memcpy(data, &v, 4);
		}
	}
	pthread_mutex_unlock(&lock);
	return result;
}

static int allowed(const int32_t *list, int count, uint32_t v)
{
	int i;
	for (i = 0; i < count; i++)
		if ((uint32_t)list[i] == v) return 1;
	return 0;
}

/* Shutter speeds the dial allows: all timed speeds in M and Tv, Bulb alone at B, none otherwise. */
static int tv_choices(int32_t *out)
{
	uint32_t mode = value(PropID_AEMode);
	int i, n = 0;
	if (mode == AEMode_Bulb) { out[n++] = Tv_Bulb; return n; }
	if (mode != AEMode_Manual && mode != AEMode_Tv) return 0;
	for (i = 0; i < COUNT(shutterSpeeds); i++) out[n++] = shutterSpeeds[i].code;
	return n;
}

EXPORT uint32_t EdsGetPropertyDesc(void *ref, uint32_t id, PropertyDesc *desc)
{
	uint32_t result = enter_camera(ref);
	Property *p;
	if (result != ERR_OK) return result;
	p = property(id);
	if (desc == NULL) result = ERR_INVALID_POINTER;
	else if (p == NULL) result = ERR_PROPERTIES_UNAVAILABLE;
	else {
		memset(desc, 0, sizeof(*desc));
		desc->access = p->writable || id == PropID_AEMode ? 3 : 1;
		if (id == PropID_Tv) desc->numElements = tv_choices(desc->propDesc);
		else if (id == PropID_Av && (value(PropID_AEMode) == AEMode_Program || value(PropID_AEMode) == AEMode_Tv || !value(PropID_LensStatus))) desc->numElements = 0;
		else {
			desc->numElements = p->allowedCount;
			if (p->allowedCount > 0) memcpy(desc->propDesc, p->allowed, sizeof(int32_t) * (size_t)p->allowedCount);
		}
	}
	pthread_mutex_unlock(&lock);
	return result;
}

/* Turning the dial (AEModeSelect) changes the mode read back from AEMode and what the shutter
 * speed reads; B keeps the last timed speed for the return to M or Tv. */
static void set_mode(uint32_t mode)
{
	Property *ae = property(PropID_AEMode);
	if (ae->value == mode) return;
	if (mode == AEMode_Bulb) tvBeforeBulb = value(PropID_Tv);
	if (ae->value == AEMode_Bulb) property(PropID_Tv)->value = tvBeforeBulb;
	ae->value = mode;
	property_changed(PropID_AEMode, 0);
	property_changed(PropID_Tv, 0);
}

EXPORT uint32_t EdsSetPropertyData(void *ref, uint32_t id, int32_t param, int32_t size, const void *data)
{
	uint32_t result = enter_camera(ref), v = 0;
	Property *p;
	if (result != ERR_OK) return result;
	p = property(id);
	if (data == NULL) result = ERR_INVALID_POINTER;
	else if (id == PropID_CFn) {
		uint32_t *cfn = custom_function(param);
		if (size < 4 || cfn == NULL) result = ERR_INVALID_LENGTH;
		else { memcpy(cfn, data, 4); property_changed(PropID_CFn, (uint32_t)param); }
	} else if (p == NULL) result = ERR_PROPERTIES_UNAVAILABLE;
	else if (!p->writable && id != PropID_AEModeSelect) result = ERR_NOT_SUPPORTED;
	else if (p->type == TYPE_STRING) {
		size_t n = size > 0 ? strnlen(data, (size_t)size) : 0;
		if (n >= sizeof(p->text)) n = sizeof(p->text) - 1;
		memcpy(p->text, data, n);
		p->text[n] = 0;
		property_changed(id, 0);
	} else if (p->type == TYPE_POINT) {
		int32_t point[2];
		if (size < 8) result = ERR_INVALID_LENGTH;
		else {
			memcpy(point, data, 8);
			if (point[0] < 0 || point[1] < 0 || point[0] > SENSOR_W - SENSOR_W / 5 || point[1] > SENSOR_H - SENSOR_H / 5) result = ERR_INVALID_PARAMETER;
			else { memcpy(p->point, point, 8); property_changed(id, 0); }
		}
	} else if (size < 4) result = ERR_INVALID_LENGTH;
	else {
		int32_t choices[128];
		memcpy(&v, data, 4);
		if (id == PropID_AEModeSelect) {
			if (!allowed(aeModes, COUNT(aeModes), v)) result = ERR_INVALID_PARAMETER;
			else set_mode(v);
		} else if (id == PropID_Tv) {
			if (!allowed(choices, tv_choices(choices), v)) result = ERR_INVALID_PARAMETER;
			else if (v != Tv_Bulb) { p->value = v; property_changed(id, 0); }
		} else if (p->allowedCount > 0 && !allowed(p->allowed, p->allowedCount, v)) result = ERR_INVALID_PARAMETER;
		else if (id == PropID_Evf_OutputDevice && (v & EvfOutputDevice_PC) && capturing) result = ERR_DEVICE_BUSY;
		else { p->value = v; property_changed(id, 0); }
	}
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsSendCommand(void *ref, uint32_t command, int32_t param)
{
	uint32_t result = enter_camera(ref);
	if (result != ERR_OK) return result;
	switch (command) {
	case 0x000: result = take_picture(); break;
	case 0x001: break;
	case 0x002: result = bulb_start(); break;
	case 0x003: result = bulb_end(); break;
	case 0x004:
		/* Shutter button: 0 releases it, 1 is halfway (focus only), 3 all the way down; 0x10000
		 * adds "without autofocus". Fully down exposes; at B it holds the shutter open until the
		 * button is released. */
		if ((param & 0xFFFF) == 0) { if (bulbRunning) result = bulb_end(); }
		else if ((param & 0xFFFF) == 3) result = current_tv() == Tv_Bulb ? bulb_start() : take_picture();
		break;
	case 0x103: {
		/* Drive the focuser in live view: 1..3 toward near, 0x8001..0x8003 toward far, with steps
		 * of 1, 3 and 9 units. */
		static const int steps[4] = { 0, 1, 3, 9 };
		int speed = param & 0xF;
		if (!(value(PropID_Evf_OutputDevice) & EvfOutputDevice_PC)) result = ERR_OBJECT_NOTREADY;
		else if (speed < 1 || speed > 3) result = ERR_INVALID_PARAMETER;
		else focusPosition += (param & 0x8000) ? steps[speed] : -steps[speed];
		break;
	}
	default: result = ERR_NOT_SUPPORTED; break;
	}
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsSendStatusCommand(void *ref, uint32_t state, int32_t param)
{
	uint32_t result = enter_camera(ref);
	(void)param;
	if (result != ERR_OK) return result;
	if (state == 0) uiLocks++;
	else if (state == 1) { if (uiLocks > 0) uiLocks--; }
	else if (state > 6) result = ERR_INVALID_PARAMETER;
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsSetCapacity(void *ref, Capacity value)
{
	uint32_t result = enter_camera(ref);
	if (result != ERR_OK) return result;
	capacity[0] = value.numberOfFreeClusters;
	capacity[1] = value.bytesPerSector;
	capacity[2] = value.reset;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsSetCameraAddedHandler(void *handler, void *context)
{
	/* The camera is plugged in before the program starts and stays, so it is never "added". */
	(void)handler;
	(void)context;
	return ERR_OK;
}

EXPORT uint32_t EdsSetPropertyEventHandler(void *ref, uint32_t event, PropertyHandler handler, void *context)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	propertyHandler = handler;
	propertyEvents = event;
	propertyContext = context;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsSetObjectEventHandler(void *ref, uint32_t event, ObjectHandler handler, void *context)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	objectHandler = handler;
	objectEvents = event;
	objectContext = context;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsSetCameraStateEventHandler(void *ref, uint32_t event, StateHandler handler, void *context)
{
	if (ref != &camera) return ERR_INVALID_HANDLE;
	pthread_mutex_lock(&lock);
	stateHandler = handler;
	stateEvents = event;
	stateContext = context;
	pthread_mutex_unlock(&lock);
	return ERR_OK;
}

EXPORT uint32_t EdsGetDirectoryItemInfo(void *ref, DirectoryItemInfo *info)
{
	Item *item;
	uint32_t result = ERR_OK;
	if (info == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	item = ref_find(ref, K_ITEM);
	if (item == NULL) result = ERR_INVALID_HANDLE;
	else {
		memset(info, 0, sizeof(*info));
		info->size = (uint32_t)item->data.len;
		snprintf(info->fileName, sizeof(info->fileName), "%s", item->name);
		info->format = item->format;
	}
	pthread_mutex_unlock(&lock);
	return result;
}

/* Called with the lock held: the transfer job ends with its last file. */
static void item_settled(Item *item)
{
	if (!item->pending) return;
	item->pending = 0;
	buf_free(&item->data);
	if (--pendingItems == 0) raise_event(3, StateEvent_JobStatusChanged, 0, 0, NULL);
}

EXPORT uint32_t EdsDownload(void *ref, uint32_t size, void *stream)
{
	Item *item;
	Stream *s;
	uint32_t result = ERR_OK;
	pthread_mutex_lock(&lock);
	item = ref_find(ref, K_ITEM);
	s = ref_find(stream, K_STREAM);
	if (item == NULL || s == NULL) result = ERR_INVALID_HANDLE;
	else if (!item->pending) result = ERR_OBJECT_NOTREADY;
	else if (size > item->data.len) result = ERR_INVALID_LENGTH;
	else if (!stream_write(s, item->data.p, size)) result = ERR_STREAM_WRITE_ERROR;
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsDownloadComplete(void *ref)
{
	Item *item;
	uint32_t result = ERR_OK;
	pthread_mutex_lock(&lock);
	item = ref_find(ref, K_ITEM);
	if (item == NULL) result = ERR_INVALID_HANDLE;
	else item_settled(item);
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsDownloadCancel(void *ref)
{
	return EdsDownloadComplete(ref);
}

EXPORT uint32_t EdsCreateFileStream(const char *fileName, uint32_t disposition, uint32_t access, void **stream)
{
	static const char *const modes[5][3] = {
		{ "w+b", "wb", "w+b" }, { "w+b", "wb", "w+b" }, { "rb", "r+b", "r+b" },
		{ "a+b", "ab", "a+b" }, { "w+b", "wb", "w+b" } };
	struct stat st;
	int exists;
	Stream *s;
	FILE *f;
	if (fileName == NULL || stream == NULL) return ERR_INVALID_POINTER;
	if (disposition > 4 || access > 2) return ERR_INVALID_PARAMETER;
	exists = stat(fileName, &st) == 0;
	if (disposition == 0 && exists) return ERR_FILE_ALREADY_EXISTS;
	if ((disposition == 2 || disposition == 4) && !exists) return ERR_FILE_NOT_FOUND;
	f = fopen(fileName, modes[disposition][access]);
	if (f == NULL) return ERR_FILE_OPEN_ERROR;
	pthread_mutex_lock(&lock);
	s = ref_new(K_STREAM, sizeof(Stream));
	if (s != NULL) {
		s->file = f;
		if (realpath(fileName, s->path) == NULL) snprintf(s->path, sizeof(s->path), "%s", fileName);
	} else fclose(f);
	*stream = s;
	pthread_mutex_unlock(&lock);
	return s != NULL ? ERR_OK : ERR_MEM_ALLOC_FAILED;
}

EXPORT uint32_t EdsCreateMemoryStream(uint32_t size, void **stream)
{
	Stream *s;
	if (stream == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_new(K_STREAM, sizeof(Stream));
	if (s != NULL) buf_reserve(&s->memory, size);
	*stream = s;
	pthread_mutex_unlock(&lock);
	return s != NULL ? ERR_OK : ERR_MEM_ALLOC_FAILED;
}

EXPORT uint32_t EdsCreateMemoryStreamFromPointer(void *buffer, uint32_t size, void **stream)
{
	Stream *s;
	if (buffer == NULL || stream == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_new(K_STREAM, sizeof(Stream));
	if (s != NULL) { s->user = buffer; s->userSize = size; }
	*stream = s;
	pthread_mutex_unlock(&lock);
	return s != NULL ? ERR_OK : ERR_MEM_ALLOC_FAILED;
}

EXPORT uint32_t EdsGetPointer(void *stream, void **pointer)
{
	Stream *s;
	uint32_t result = ERR_OK;
	if (pointer == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_find(stream, K_STREAM);
	if (s == NULL || s->file != NULL) result = ERR_INVALID_HANDLE;
	else *pointer = s->user != NULL ? s->user : s->memory.p;
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsGetLength(void *stream, uint32_t *length)
{
	Stream *s;
	uint32_t result = ERR_OK;
	if (length == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_find(stream, K_STREAM);
	if (s == NULL) result = ERR_INVALID_HANDLE;
	else if (s->file != NULL) {
		struct stat st;
		fflush(s->file);
		*length = fstat(fileno(s->file), &st) == 0 ? (uint32_t)st.st_size : 0;
	} else *length = (uint32_t)(s->user != NULL ? s->userLength : s->memory.len);
	pthread_mutex_unlock(&lock);
	return result;
}

EXPORT uint32_t EdsCreateEvfImageRef(void *stream, void **evfImage)
{
	Stream *s;
	Evf *evf = NULL;
	if (evfImage == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_find(stream, K_STREAM);
	if (s != NULL && (evf = ref_new(K_EVF, sizeof(Evf))) != NULL) {
		evf->stream = s;
		s->ref.refs++;
	}
	*evfImage = evf;
	pthread_mutex_unlock(&lock);
	return s == NULL ? ERR_INVALID_HANDLE : evf != NULL ? ERR_OK : ERR_MEM_ALLOC_FAILED;
}

/* One live view frame of the sky as the camera sees it now, at most 30 frames a second: the whole
 * sensor at fit zoom, or the fifth (tenth) of it at the zoom position when magnified. */
EXPORT uint32_t EdsDownloadEvfImage(void *ref, void *evfImage)
{
	uint32_t result = enter_camera(ref), zoom;
	Evf *evf;
	double wait, x0, y0, signal;
	int focus;
	unsigned seed;
	float *light;
	unsigned char *rgb;
	Buf jpeg = { 0 };
	if (result != ERR_OK) return result;
	evf = ref_find(evfImage, K_EVF);
	if (evf == NULL || evf->stream == NULL) { pthread_mutex_unlock(&lock); return ERR_INVALID_HANDLE; }
	if (!(value(PropID_Evf_OutputDevice) & EvfOutputDevice_PC)) { pthread_mutex_unlock(&lock); return ERR_OBJECT_NOTREADY; }
	zoom = value(PropID_Evf_Zoom);
	x0 = zoom > 1 ? property(PropID_Evf_ZoomPosition)->point[0] : 0;
	y0 = zoom > 1 ? property(PropID_Evf_ZoomPosition)->point[1] : 0;
	signal = fmin(current_tv() == Tv_Bulb ? 1.0 : tv_seconds(value(PropID_Tv)), 1.0) * gain(value(PropID_ISOSpeed), value(PropID_Av));
	focus = focusPosition;
	seed = 0x80000000u + ++shotCounter;
	wait = lastEvfFrame.tv_sec ? 1.0 / 30 - seconds_since(&lastEvfFrame) : 0;
	evf->ref.refs++;
	pthread_mutex_unlock(&lock);

	sleep_seconds(wait);
	light = malloc((size_t)EVF_W * EVF_H * 3 * sizeof(float));
	rgb = malloc((size_t)EVF_W * EVF_H * 3);
	if (light != NULL && rgb != NULL) {
		render(light, EVF_W, EVF_H, x0, y0, (double)EVF_W * (zoom > 1 ? zoom : 1) / SENSOR_W, signal, focus, seed);
		to_8bit(light, rgb, (size_t)EVF_W * EVF_H * 3);
		if (!jpeg_encode(&jpeg, rgb, EVF_W, EVF_H, 75, NULL)) result = ERR_INTERNAL_ERROR;
	} else result = ERR_MEM_ALLOC_FAILED;
	free(light);
	free(rgb);

	pthread_mutex_lock(&lock);
	clock_gettime(CLOCK_MONOTONIC, &lastEvfFrame);
	if (result == ERR_OK) {
		evf->stream->memory.len = 0;
		buf_put(&evf->stream->memory, jpeg.p, jpeg.len);
	}
	if (--evf->ref.refs <= 0) ref_free(&evf->ref);
	pthread_mutex_unlock(&lock);
	buf_free(&jpeg);
	return result;
}

EXPORT uint32_t EdsCreateImageRef(void *stream, void **image)
{
	Stream *s;
	Image *img = NULL;
	uint32_t result = ERR_OK;
	if (image == NULL) return ERR_INVALID_POINTER;
	pthread_mutex_lock(&lock);
	s = ref_find(stream, K_STREAM);
	if (s == NULL || s->file == NULL) result = ERR_INVALID_HANDLE;
	else if ((img = ref_new(K_IMAGE, sizeof(Image))) == NULL) result = ERR_MEM_ALLOC_FAILED;
	else memcpy(img->path, s->path, sizeof(img->path));
	*image = img;
	pthread_mutex_unlock(&lock);
	return result;
}

/* Decoding runs outside the lock; the image is kept alive by an extra reference meanwhile. */
static Image *image_enter(void *ref, uint32_t source, uint32_t *result)
{
	Image *img;
	int ok;
	pthread_mutex_lock(&lock);
	img = ref_find(ref, K_IMAGE);
	if (img != NULL) img->ref.refs++;
	pthread_mutex_unlock(&lock);
	if (img == NULL) { *result = ERR_INVALID_HANDLE; return NULL; }
	ok = image_decode(img, source);
	*result = ok ? ERR_OK : source > 2 ? ERR_INVALID_PARAMETER : ERR_FILE_FORMAT_UNRECOGNIZED;
	return img;
}

static void image_leave(Image *img)
{
	pthread_mutex_lock(&lock);
	if (--img->ref.refs <= 0) ref_free(&img->ref);
	pthread_mutex_unlock(&lock);
}

EXPORT uint32_t EdsGetImageInfo(void *ref, uint32_t source, ImageInfo *info)
{
	uint32_t result;
	Image *img;
	if (info == NULL) return ERR_INVALID_POINTER;
	img = image_enter(ref, source, &result);
	if (img == NULL) return result;
	if (result == ERR_OK) {
		memset(info, 0, sizeof(*info));
		info->width = (uint32_t)img->width[source];
		info->height = (uint32_t)img->height[source];
		info->numOfComponents = 3;
		info->componentDepth = 8;
		info->effectiveRect.width = img->width[source];
		info->effectiveRect.height = img->height[source];
	}
	image_leave(img);
	return result;
}

/* Writes the source rectangle, scaled to the destination size, as 8-bit RGB (or BGR) rows. */
EXPORT uint32_t EdsGetImage(void *ref, uint32_t source, uint32_t targetType, Rect rect, Size size, void *stream)
{
	uint32_t result;
	Image *img;
	Stream *s;
	int x, y, w, h;
	unsigned char *row;
	if (targetType != 9 && targetType != 11) return ERR_NOT_SUPPORTED;
	if (size.width <= 0 || size.height <= 0 || rect.width <= 0 || rect.height <= 0) return ERR_INVALID_PARAMETER;
	img = image_enter(ref, source, &result);
	if (img == NULL) return result;
	w = img->width[source];
	h = img->height[source];
	if (result == ERR_OK && (rect.x < 0 || rect.y < 0 || rect.x + rect.width > w || rect.y + rect.height > h)) result = ERR_INVALID_PARAMETER;
	row = malloc((size_t)size.width * 3);
	if (result == ERR_OK && row == NULL) result = ERR_MEM_ALLOC_FAILED;
	pthread_mutex_lock(&lock);
	s = ref_find(stream, K_STREAM);
	if (result == ERR_OK && s == NULL) result = ERR_INVALID_HANDLE;
	for (y = 0; result == ERR_OK && y < size.height; y++) {
		int sy = rect.y + (int)((int64_t)y * rect.height / size.height);
		for (x = 0; x < size.width; x++) {
			int sx = rect.x + (int)((int64_t)x * rect.width / size.width);
			const unsigned char *p = img->rgb[source] + 3 * ((size_t)sy * (size_t)w + (size_t)sx);
			row[3 * x] = p[targetType == 11 ? 2 : 0];
			row[3 * x + 1] = p[1];
			row[3 * x + 2] = p[targetType == 11 ? 0 : 2];
		}
		if (!stream_write(s, row, (size_t)size.width * 3)) result = ERR_STREAM_WRITE_ERROR;
	}
	pthread_mutex_unlock(&lock);
	free(row);
	image_leave(img);
	return result;
}
