/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal, preloaded into mono with
 * LD_PRELOAD. A pseudo-terminal refuses TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC with ENOTTY,
 * and Mono's SerialPort.Open then throws. When the real call fails so, these four are answered
 * from line bits kept here; every other call is passed on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    int *bits = va_arg(args, int *);
    va_end(args);

    if (real == NULL)
    {
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    int result = real(fd, request, bits);
    if (result != -1 || errno != ENOTTY || bits == NULL)
    {
        return result;
    }
    switch (request)
    {
    case TIOCMGET:
        *bits = lines;
        return 0;
    case TIOCMSET:
        lines = *bits;
        return 0;
    case TIOCMBIS:
        lines |= *bits;
        return 0;
    case TIOCMBIC:
        lines &= ~*bits;
        return 0;
    }
    return result;
}
