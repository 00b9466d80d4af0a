/* Stand-in for the Windows API entry points the client imports (kernel32, msvcr70), built into
 * libwin32.so and mapped onto the Windows DLL names with Mono's dllmap. Each call does on Linux
 * what it means there. */
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <signal.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

extern char **environ;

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

/* Handles are small multiples of 4 (they fit the int handles of 32-bit callers): a process opened
 * by OpenProcess, or a toolhelp snapshot of the processes. */
typedef struct
{
    unsigned int dwSize, cntUsage, th32ProcessID, th32DefaultHeapID, th32ModuleID, cntThreads, th32ParentProcessID;
    int pcPriClassBase;
    unsigned int dwFlags;
    char szExeFile[260];
} PROCESSENTRY32; /* the ANSI layout of 32-bit Windows, as the reminder declares it */

#define MAX_HANDLES 64
static struct
{
    int used;
    pid_t pid;
    PROCESSENTRY32 *entries;
    int count, next;
} handles[MAX_HANDLES];

static int NewHandle(void)
{
    int i;
    for (i = 0; i < MAX_HANDLES; i++)
        if (!handles[i].used)
        {
            memset(&handles[i], 0, sizeof handles[i]);
            handles[i].used = 1;
            return (i + 1) * 4;
        }
    errno = EMFILE;
    return 0;
}

static int Slot(unsigned int handle)
{
    unsigned int i = handle / 4 - 1;
    return handle != 0 && handle % 4 == 0 && i < MAX_HANDLES && handles[i].used ? (int)i : -1;
}

int CloseHandle(unsigned int handle)
{
    int i = Slot(handle);
    if (i < 0)
        return 0;
    free(handles[i].entries);
    handles[i].used = 0;
    return 1;
}

/* A process handle, when the process exists and this user may signal it. */
long OpenProcess(unsigned int desiredAccess, int inheritHandle, unsigned int processId)
{
    int handle;
    if (processId == 0 || kill((pid_t)processId, 0) != 0 || (handle = NewHandle()) == 0)
        return 0;
    handles[Slot(handle)].pid = (pid_t)processId;
    return handle;
}

/* Ends the process at once (SIGKILL; Linux gives it no exit code of the caller's choosing). */
int TerminateProcess(unsigned int processHandle, unsigned int exitCode)
{
    int i = Slot(processHandle);
    return i >= 0 && handles[i].pid != 0 && kill(handles[i].pid, SIGKILL) == 0;
}

/* Snapshot of the processes in /proc: id, parent, threads and executable file name. */
int CreateToolhelp32Snapshot(unsigned int flags, unsigned int processId)
{
    DIR *proc = opendir("/proc");
    struct dirent *entry;
    int handle, i;
    if (proc == NULL || (handle = NewHandle()) == 0)
    {
        if (proc)
            closedir(proc);
        return -1;
    }
    i = Slot(handle);
    while ((entry = readdir(proc)) != NULL)
    {
        char path[300], line[1024], exe[4096], *name, *close;
        PROCESSENTRY32 *e;
        FILE *stat;
        ssize_t length;
        int ppid = 0, threads = 0;
        if (entry->d_name[0] < '1' || entry->d_name[0] > '9')
            continue;
        snprintf(path, sizeof path, "/proc/%s/stat", entry->d_name);
        if ((stat = fopen(path, "r")) == NULL)
            continue;
        length = (ssize_t)fread(line, 1, sizeof line - 1, stat);
        fclose(stat);
        line[length > 0 ? length : 0] = 0;
        if ((name = strchr(line, '(')) == NULL || (close = strrchr(line, ')')) == NULL)
            continue;
        *close = 0;
        sscanf(close + 2, "%*c %d %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %d", &ppid, &threads);
        snprintf(path, sizeof path, "/proc/%s/exe", entry->d_name);
        if ((length = readlink(path, exe, sizeof exe - 1)) > 0)
        {
            exe[length] = 0;
            name = strrchr(exe, '/') ? strrchr(exe, '/') : name;
        }
        if (name[1] == 0)
            continue;
        handles[i].entries = realloc(handles[i].entries, (handles[i].count + 1) * sizeof(PROCESSENTRY32));
        e = &handles[i].entries[handles[i].count++];
        memset(e, 0, sizeof *e);
        e->th32ProcessID = (unsigned int)atoi(entry->d_name);
        e->th32ParentProcessID = (unsigned int)ppid;
        e->cntThreads = (unsigned int)threads;
        strncpy(e->szExeFile, name + 1, sizeof e->szExeFile - 1);
    }
    closedir(proc);
    return handle;
}

int Process32Next(unsigned int snapshot, PROCESSENTRY32 *entry)
{
    int i = Slot(snapshot);
    if (i < 0 || entry->dwSize < sizeof(PROCESSENTRY32))
    {
        errno = EINVAL;
        return 0;
    }
    if (handles[i].next >= handles[i].count)
    {
        errno = ENOENT;
        return 0;
    }
    memcpy(&entry->cntUsage, &handles[i].entries[handles[i].next++].cntUsage, sizeof(PROCESSENTRY32) - sizeof entry->dwSize);
    return 1;
}

int Process32First(unsigned int snapshot, PROCESSENTRY32 *entry)
{
    int i = Slot(snapshot);
    if (i >= 0)
        handles[i].next = 0;
    return Process32Next(snapshot, entry);
}

/* Starts the command line's program, found on PATH; the show flag has no meaning here. Like
 * WinExec it answers more than 31 when the program started, else an error code (2: not found). */
unsigned int WinExec(const char *commandLine, unsigned int cmdShow)
{
    char *copy = strdup(commandLine), *argv[64], *p = copy;
    int argc = 0, quoted;
    pid_t pid;
    while (*p && argc < 63)
    {
        while (*p == ' ' || *p == '\t')
            p++;
        if (!*p)
            break;
        quoted = *p == '"';
        argv[argc++] = p += quoted;
        while (*p && (quoted ? *p != '"' : *p != ' ' && *p != '\t'))
            p++;
        if (*p)
            *p++ = 0;
    }
    argv[argc] = NULL;
    argc = argc == 0 ? ENOENT : posix_spawnp(&pid, argv[0], NULL, NULL, argv, environ);
    free(copy);
    return argc == 0 ? 33 : argc == ENOENT ? 2 : argc == ENOEXEC ? 11 : 0;
}

/* Loads a shared object (of any file name) and frees it. */
void *LoadLibraryA(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
