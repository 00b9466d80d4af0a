/* Stand-in for the Windows API entry points the client imports (kernel32, msvcr70), built into
 * libwin32.so and mapped onto the Windows DLL names with Mono's dllmap. Each call does on Linux
 * what it means there. */
#include <errno.h>
#include <string.h>
#include <unistd.h>

/* Linux has no 8.3 names: the short path of an existing path is the path itself. */
unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int size)
{
    unsigned int length = (unsigned int)strlen(longPath);
    if (access(longPath, F_OK) != 0)
    {
        errno = ENOENT;
        return 0;
    }
    if (shortPath == 0 || size <= length)
        return length + 1;
    memcpy(shortPath, longPath, length + 1);
    return length;
}

/* The floating-point control word is left as it is; the previous word is reported as 0. */
int _controlfp(int newControl, int mask)
{
    return 0;
}
