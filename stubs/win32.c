/*
 * Stand-in for the Windows DLL entries the program calls (kernel32.dll, shfolder.dll), which do
 * not exist under Mono. Mapped by the dllmap lines of CalnoMex.exe.config; built by the build.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <sys/statvfs.h>

/* A monotonic counter in nanoseconds. */
int QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;
	if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0) return 0;
	*count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
	return 1;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
	*frequency = 1000000000LL;
	return 1;
}

/* The serial of the volume that holds the root folder, whatever drive letter is asked. */
int64_t GetVolumeInformation(const char *root, char *volumeName, uint32_t volumeNameSize,
	uint32_t *serial, uint32_t *maxComponentLength, uint32_t *flags, char *fsName, uint32_t fsNameSize)
{
	struct statvfs st;
	if (statvfs("/", &st) != 0) return 0;
	*serial = (uint32_t)st.f_fsid;
	*maxComponentLength = (uint32_t)st.f_namemax;
	*flags = 0;
	if (volumeNameSize > 0) volumeName[0] = 0;
	if (fsNameSize > 0) fsName[0] = 0;
	return 1;
}

/* The common documents folder (CSIDL_COMMON_DOCUMENTS): $HOME/Documents on this machine. */
int SHGetFolderPath(void *owner, int folder, void *token, int flags, char *path)
{
	const char *home = getenv("HOME");
	strncpy(path, home != NULL ? home : "/tmp", 200);
	path[200] = 0;
	strcat(path, "/Documents");
	return 0;
}
