/* Stand-in for Mpr.dll, the Windows network-connection API the web-page controls import
 * (WNetAddConnection2A, WNetCancelConnection2A, WNetOpenEnumA, WNetEnumResourceA, WNetCloseEnum),
 * built into libwin32.so. It keeps the drive-to-share mappings it is given, one "local<TAB>remote"
 * line each, in the file $MPR_CONNECTIONS (default ~/.mpr_connections), so that they last across
 * calls and processes as mapped drives do. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define NO_ERROR 0
#define ERROR_NOT_SUPPORTED 50
#define ERROR_ALREADY_ASSIGNED 85
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_NOT_CONNECTED 2250
#define ERROR_CANNOT_OPEN_PROFILE 1205
#define RESOURCE_CONNECTED 1
#define RESOURCETYPE_PRINT 2
#define RESOURCETYPE_DISK 1
#define RESOURCEDISPLAYTYPE_SHARE 3
#define RESOURCEUSAGE_CONNECTABLE 1

typedef struct
{
    uint32_t dwScope, dwType, dwDisplayType, dwUsage;
    char *lpLocalName, *lpRemoteName, *lpComment, *lpProvider;
} NETRESOURCEA;

typedef struct
{
    FILE *file;
} Enumeration;

static const char *connections_file(void)
{
    static char path[4096];
    const char *file = getenv("MPR_CONNECTIONS");
    if (file != 0 && *file != 0)
        return file;
    snprintf(path, sizeof path, "%s/.mpr_connections", getenv("HOME") != 0 ? getenv("HOME") : ".");
    return path;
}

/* Reads the next mapping; 0 at the end of the file. */
static int read_mapping(FILE *file, char *local, char *remote, size_t size)
{
    char line[2048];
    char *tab;
    while (file != 0 && fgets(line, sizeof line, file) != 0)
    {
        line[strcspn(line, "\r\n")] = 0;
        if ((tab = strchr(line, '\t')) == 0)
            continue;
        *tab = 0;
        snprintf(local, size, "%s", line);
        snprintf(remote, size, "%s", tab + 1);
        return 1;
    }
    return 0;
}

static int valid_name(const char *name)
{
    return name == 0 || (strpbrk(name, "\t\r\n") == 0 && strlen(name) < 1024);
}

/* Maps the share lpRemoteName onto the device lpLocalName (none for a deviceless connection). */
uint32_t WNetAddConnection2A(NETRESOURCEA *resource, const char *password, const char *user, uint32_t flags)
{
    char local[1024], remote[1024];
    const char *device;
    FILE *file;
    if (resource == 0 || resource->lpRemoteName == 0 || *resource->lpRemoteName == 0 || !valid_name(resource->lpRemoteName) || !valid_name(resource->lpLocalName))
        return ERROR_INVALID_PARAMETER;
    device = resource->lpLocalName != 0 ? resource->lpLocalName : "";
    file = fopen(connections_file(), "r");
    while (*device != 0 && read_mapping(file, local, remote, sizeof local))
    {
        if (strcasecmp(local, device) == 0)
        {
            fclose(file);
            return ERROR_ALREADY_ASSIGNED;
        }
    }
    if (file != 0)
        fclose(file);
    if ((file = fopen(connections_file(), "a")) == 0)
        return ERROR_CANNOT_OPEN_PROFILE;
    fprintf(file, "%s\t%s\n", device, resource->lpRemoteName);
    fclose(file);
    return NO_ERROR;
}

/* Drops the connection of the device name, or the deviceless connection to the share name. */
uint32_t WNetCancelConnection2A(const char *name, uint32_t flags, int force)
{
    char local[1024], remote[1024], temp[4200];
    int found = 0;
    FILE *file, *rest;
    if (name == 0 || (file = fopen(connections_file(), "r")) == 0)
        return ERROR_NOT_CONNECTED;
    snprintf(temp, sizeof temp, "%s.new", connections_file());
    if ((rest = fopen(temp, "w")) == 0)
    {
        fclose(file);
        return ERROR_CANNOT_OPEN_PROFILE;
    }
    while (read_mapping(file, local, remote, sizeof local))
    {
        if (strcasecmp(local, name) == 0 || (*local == 0 && strcasecmp(remote, name) == 0))
            found = 1;
        else
            fprintf(rest, "%s\t%s\n", local, remote);
    }
    fclose(file);
    fclose(rest);
    if (found)
        rename(temp, connections_file());
    else
        remove(temp);
    return found ? NO_ERROR : ERROR_NOT_CONNECTED;
}

/* Only the connected resources can be listed; they are all disk shares. */
uint32_t WNetOpenEnumA(uint32_t scope, uint32_t type, uint32_t usage, NETRESOURCEA *container, void **handle)
{
    Enumeration *enumeration;
    if (handle == 0)
        return ERROR_INVALID_PARAMETER;
    if (scope != RESOURCE_CONNECTED)
        return ERROR_NOT_SUPPORTED;
    enumeration = (Enumeration *)malloc(sizeof(Enumeration));
    enumeration->file = type == RESOURCETYPE_PRINT ? 0 : fopen(connections_file(), "r");
    *handle = enumeration;
    return NO_ERROR;
}

/* Fills the buffer with up to *count resources (all that fit for 0xFFFFFFFF), their strings
 * after the array; when not even one fits, *bufferSize says how much it needs. */
uint32_t WNetEnumResourceA(void *handle, uint32_t *count, void *buffer, uint32_t *bufferSize)
{
    Enumeration *enumeration = (Enumeration *)handle;
    char local[1024], remote[1024];
    NETRESOURCEA *entries = (NETRESOURCEA *)buffer;
    char *end = (char *)buffer + *bufferSize;
    uint32_t n = 0, used = 0, need;
    long position;
    if (enumeration == 0 || count == 0 || bufferSize == 0)
        return ERROR_INVALID_PARAMETER;
    while (n < *count)
    {
        position = enumeration->file != 0 ? ftell(enumeration->file) : 0;
        if (!read_mapping(enumeration->file, local, remote, sizeof local))
            break;
        need = sizeof(NETRESOURCEA) + strlen(local) + strlen(remote) + 2;
        if (buffer == 0 || used + need > *bufferSize)
        {
            fseek(enumeration->file, position, SEEK_SET);
            if (n > 0)
                break;
            *bufferSize = need;
            return ERROR_MORE_DATA;
        }
        used += need;
        end -= strlen(remote) + 1;
        strcpy(end, remote);
        entries[n].lpRemoteName = end;
        end -= strlen(local) + 1;
        strcpy(end, local);
        entries[n].lpLocalName = *local != 0 ? end : 0;
        entries[n].dwScope = RESOURCE_CONNECTED;
        entries[n].dwType = RESOURCETYPE_DISK;
        entries[n].dwDisplayType = RESOURCEDISPLAYTYPE_SHARE;
        entries[n].dwUsage = RESOURCEUSAGE_CONNECTABLE;
        entries[n].lpComment = 0;
        entries[n].lpProvider = 0;
        n++;
    }
    if (n == 0)
        return ERROR_NO_MORE_ITEMS;
    *count = n;
    return NO_ERROR;
}

uint32_t WNetCloseEnum(void *handle)
{
    Enumeration *enumeration = (Enumeration *)handle;
    if (enumeration == 0)
        return ERROR_INVALID_PARAMETER;
    if (enumeration->file != 0)
        fclose(enumeration->file);
    free(enumeration);
    return NO_ERROR;
}
