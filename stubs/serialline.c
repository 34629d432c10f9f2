/*
 * Stand-in for a serial line's modem-control lines, preloaded (LD_PRELOAD) into the program.
 * Mono's SerialPort sets and reads the RTS/DTR lines, which a pseudo-terminal refuses with
 * ENOTTY; here those calls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) succeed, with no line
 * set. Every other call, and every call that works, is left as it is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
