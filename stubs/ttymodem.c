/* Stand-in for a serial port's modem lines (DTR, RTS, ...) on a pseudo-terminal, which has none:
 * loaded with LD_PRELOAD, it answers TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC for a terminal
 * when the real ioctl fails with ENOTTY, keeping the bits per descriptor, so that Mono's
 * SerialPort.Open (which always sets DTR) opens the board stand-in. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[4096];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < 4096 && isatty(fd)) {
        int *bits = arg;
        switch (request) {
        case TIOCMGET: *bits = lines[fd]; return 0;
        case TIOCMSET: lines[fd] = *bits; return 0;
        case TIOCMBIS: lines[fd] |= *bits; return 0;
        case TIOCMBIC: lines[fd] &= ~*bits; return 0;
        }
    }
    return result;
}
