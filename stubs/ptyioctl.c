/*
 * Stand-in serial device, part 2: an LD_PRELOAD library that answers the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) on a pty, which Linux refuses with ENOTTY. Each
 * descriptor keeps its own line state, so Mono's SerialPort can open a socat pty and set DTR/RTS.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

#define MAX_FDS 1024
static int lines[MAX_FDS];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == 0 || errno != ENOTTY || fd < 0 || fd >= MAX_FDS) return result;

	switch (request)
	{
	case TIOCMGET: *(int *)arg = lines[fd]; return 0;
	case TIOCMSET: lines[fd] = *(int *)arg; return 0;
	case TIOCMBIS: lines[fd] |= *(int *)arg; return 0;
	case TIOCMBIC: lines[fd] &= ~*(int *)arg; return 0;
	}
	return result;
}
