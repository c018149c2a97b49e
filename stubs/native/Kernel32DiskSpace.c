/*
 * Stands in for the two disk-space functions of the Windows system library kernel32.dll that ObbeDex.Camera.Canon210's
 * PropertySaveTo calls through DllImport("kernel32.dll") before it tells the camera how much room
 * the computer has for its images: GetDiskFreeSpace and GetDiskFreeSpaceExA. Mono has neither.
 * ObbeDex.Stubs.Native.csproj compiles this file into libKernel32DiskSpace.so, and
 * ObbeDex.Camera.Canon210.dll.config maps that assembly's "kernel32.dll" to it.
 *
 * Both answer from statvfs of the given path, as Windows does from the volume: one cluster is one
 * fragment of the file system, counted as a single sector of that size. They return 0 (FALSE)
 * when the path cannot be read.
 */
#include <stddef.h>
#include <stdint.h>
#include <sys/statvfs.h>

#define EXPORT __attribute__((visibility("default")))

static int32_t Clamp(uint64_t count)
{
	return count > INT32_MAX ? INT32_MAX : (int32_t)count;
}

EXPORT int32_t GetDiskFreeSpace(const char *rootPathName, int32_t *sectorsPerCluster, int32_t *bytesPerSector,
	int32_t *numberOfFreeClusters, int32_t *totalNumberOfClusters)
{
	struct statvfs fs;
	if (rootPathName == NULL || statvfs(rootPathName, &fs) != 0)
		return 0;
	*sectorsPerCluster = 1;
	*bytesPerSector = Clamp(fs.f_frsize);
	*numberOfFreeClusters = Clamp(fs.f_bfree);
	*totalNumberOfClusters = Clamp(fs.f_blocks);
	return 1;
}

/* Free bytes for this user, total bytes, and free bytes of the whole volume. */
EXPORT int32_t GetDiskFreeSpaceExA(const char *directoryName, int64_t *freeBytesAvailable, int64_t *totalNumberOfBytes,
	int64_t *totalNumberOfFreeBytes)
{
	struct statvfs fs;
	if (directoryName == NULL || statvfs(directoryName, &fs) != 0)
		return 0;
	*freeBytesAvailable = (int64_t)fs.f_bavail * (int64_t)fs.f_frsize;
	*totalNumberOfBytes = (int64_t)fs.f_blocks * (int64_t)fs.f_frsize;
	*totalNumberOfFreeBytes = (int64_t)fs.f_bfree * (int64_t)fs.f_frsize;
	return 1;
}
