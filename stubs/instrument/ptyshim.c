/* ptyshim.c - part of the stand-in for the MSO-19 instrument (stubs/instrument/; a device, not rebuilt).
   LD_PRELOAD shim: mono's SerialPort sets/reads the modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC),
   which a pseudo-terminal does not support. When the real ioctl fails with ENOTTY/EINVAL for one of these
   requests, report success instead (TIOCMGET: DTR, RTS, CTS, DSR, CD set). Everything else goes to the real ioctl.
   Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg) *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
