/* Stand-in for the practice-management program's PrClient.dll that 010's wrapper imports, built as
 * libPrClient.so. The program itself can't be had: each call checks the ids it is given as the
 * program takes them (client and project ids are upper-case GUIDs), writes the request it would open
 * a window for to standard output, and answers 1 when it takes the request, 0 when it refuses it. */
#include <stdio.h>
#include <string.h>

static char interfacingApplication = '-';
static void *interfacingHandle;

static int IsGuid(const char *id)
{
    int i;
    if (id == NULL || strlen(id) != 36)
        return 0;
    for (i = 0; i < 36; i++)
        if (i == 8 || i == 13 || i == 18 || i == 23 ? id[i] != '-' : !strchr("0123456789ABCDEF", id[i]))
            return 0;
    return 1;
}

static int Request(int valid, const char *call, const char *a, const char *b, const char *c, const char *d)
{
    printf("PrClient %s %s: %s | %s | %s | %s (from %c)\n", call, valid ? "opened" : "refused", a ? a : "", b ? b : "",
           c ? c : "", d ? d : "", interfacingApplication);
    fflush(stdout);
    return valid;
}

void SetInterfacingApplication(char application, void *handle)
{
    interfacingApplication = application;
    interfacingHandle = handle;
}

/* The stand-in's own version; the caller frees the string. */
char *PracticeVersion(void)
{
    return strdup("1.0");
}

/* The stand-in's firm works with projects. */
int IsFirmUsingProjects(void)
{
    return 1;
}

int EditProjectProfileEx(const char *clientId, const char *projectId, const char *shortDescription, const char *linkDescription)
{
    return Request(IsGuid(clientId) && IsGuid(projectId), "EditProjectProfileEx", clientId, projectId, shortDescription, linkDescription);
}

int EditClientProfileEx(const char *clientId, const char *engagement, const char *documentId, const char *linkDescription)
{
    return Request(IsGuid(clientId), "EditClientProfileEx", clientId, engagement, documentId, linkDescription);
}

/* With usePracticeClientId the client is named by the practice's own client id, not a GUID; a
 * project id may be left empty. */
int LaunchInquiry(const char *projectId, const char *clientId, const char *engagement, int usePracticeClientId)
{
    return Request((usePracticeClientId ? clientId && *clientId : IsGuid(clientId)) && (!projectId || !*projectId || IsGuid(projectId)),
                   "LaunchInquiry", projectId, clientId, engagement, usePracticeClientId ? "practice client id" : "client GUID");
}
