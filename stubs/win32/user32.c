/* Stand-in for the user32 entry points the reminder (006) and ShellRestart (012) import, built into
 * libwin32.so. Windows are the X display's windows: a window handle is an X window id, a top-level
 * window is a client window of the root, its class is WM_CLASS, its text WM_NAME / _NET_WM_NAME and
 * its process _NET_WM_PID. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>

#define WM_SETTEXT 0x0C
#define WM_GETTEXT 0x0D
#define WM_GETTEXTLENGTH 0x0E
#define WM_CLOSE 0x10

static Display *display;

static int IgnoreError(Display *d, XErrorEvent *e)
{
    return 0;
}

/* Opens the display once; X errors (a window that is gone) are ignored while a call runs. */
static XErrorHandler Begin(void)
{
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display ? XSetErrorHandler(IgnoreError) : NULL;
}

static void End(XErrorHandler previous)
{
    XSync(display, False);
    XSetErrorHandler(previous);
}

static int HasProperty(Window w, const char *name)
{
    Atom type = None;
    int format;
    unsigned long count, left;
    unsigned char *data = NULL;
    XGetWindowProperty(display, w, XInternAtom(display, name, False), 0, 0, False, AnyPropertyType,
                       &type, &format, &count, &left, &data);
    if (data)
        XFree(data);
    return type != None;
}

/* The client window inside a window manager's frame: the first window at or below it with WM_STATE
 * (0: none, as without a window manager, when the top-level window is the client itself). */
static Window ClientWindow(Window w)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;
    if (HasProperty(w, "WM_STATE"))
        return w;
    if (XQueryTree(display, w, &root, &parent, &children, &count))
        for (i = 0; i < count && !found; i++)
            found = ClientWindow(children[i]);
    if (children)
        XFree(children);
    return found;
}

/* The window's title, UTF-8 _NET_WM_NAME first, else WM_NAME; free() it. */
static char *WindowText(Window w)
{
    Atom type;
    int format;
    unsigned long count, left;
    unsigned char *data = NULL;
    char *text = NULL;
    if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", False), 0, 4096, False,
                           XInternAtom(display, "UTF8_STRING", False), &type, &format, &count, &left, &data) == Success && data)
    {
        if (type != None)
            text = strdup((char *)data);
        XFree(data);
    }
    if (text == NULL && XFetchName(display, w, (char **)&data) && data)
    {
        text = strdup((char *)data);
        XFree(data);
    }
    return text ? text : strdup("");
}

static int Matches(Window w, const char *className, const char *windowName)
{
    XClassHint hint = { NULL, NULL };
    int match = 1;
    if (className != NULL)
    {
        match = XGetClassHint(display, w, &hint) &&
                ((hint.res_class && strcasecmp(hint.res_class, className) == 0) ||
                 (hint.res_name && strcasecmp(hint.res_name, className) == 0));
        if (hint.res_name)
            XFree(hint.res_name);
        if (hint.res_class)
            XFree(hint.res_class);
    }
    if (match && windowName != NULL)
    {
        char *text = WindowText(w);
        match = strcasecmp(text, windowName) == 0;
        free(text);
    }
    return match;
}

/* The first child of parent (0: the desktop, whose children are the top-level windows) after
 * childAfter whose class and title match; a null class or title matches any. */
unsigned int FindWindowExA(unsigned int parent, unsigned int childAfter, const char *className, const char *windowName)
{
    Window root, up, *children = NULL, w, found = 0;
    unsigned int count, i;
    int started = childAfter == 0;
    XErrorHandler previous = Begin();
    if (display == NULL)
        return 0;
    if (XQueryTree(display, parent ? parent : DefaultRootWindow(display), &root, &up, &children, &count))
        for (i = 0; i < count && !found; i++)
        {
            w = parent ? 0 : ClientWindow(children[i]);
            if (w == 0)
                w = children[i];
            if (started && Matches(w, className, windowName))
                found = w;
            started = started || w == childAfter;
        }
    if (children)
        XFree(children);
    End(previous);
    return (unsigned int)found;
}

unsigned int FindWindowA(const char *className, const char *windowName)
{
    return FindWindowExA(0, 0, className, windowName);
}

/* The process that owns the window (its _NET_WM_PID); the returned thread is that process's main
 * thread, whose id on Linux is the process id. Both are 0 when the window or property is missing. */
unsigned int GetWindowThreadProcessId(unsigned int hwnd, unsigned int *processId)
{
    Atom type;
    int format;
    unsigned long count, left;
    unsigned char *data = NULL;
    unsigned int pid = 0;
    XErrorHandler previous = hwnd ? Begin() : NULL;
    if (hwnd != 0 && display != NULL)
    {
        if (XGetWindowProperty(display, hwnd, XInternAtom(display, "_NET_WM_PID", False), 0, 1, False, XA_CARDINAL,
                               &type, &format, &count, &left, &data) == Success && data && count == 1)
            pid = (unsigned int)*(unsigned long *)data;
        if (data)
            XFree(data);
        if (pid == 0)
        {
            /* A window that doesn't name its process yet: ask the server which client made it. */
            XResClientIdSpec spec;
            XResClientIdValue *values = NULL;
            long n = 0, i;
            spec.client = hwnd;
            spec.mask = XRES_CLIENT_ID_PID_MASK;
            if (XResQueryClientIds(display, 1, &spec, &n, &values) == Success)
            {
                for (i = 0; i < n && pid == 0; i++)
                    if (XResGetClientPid(&values[i]) > 0)
                        pid = (unsigned int)XResGetClientPid(&values[i]);
                XResClientIdsDestroy(n, values);
            }
        }
        End(previous);
    }
    if (processId != NULL)
        *processId = pid;
    return pid;
}

/* WM_GETTEXT / WM_GETTEXTLENGTH read the window's title, WM_SETTEXT sets it, WM_CLOSE asks the window
 * to close (WM_DELETE_WINDOW where it takes it, else the window is destroyed). */
long SendMessageA(unsigned int hwnd, unsigned int msg, unsigned int wParam, char *lParam)
{
    long result = 0;
    XErrorHandler previous = hwnd ? Begin() : NULL;
    if (hwnd == 0 || display == NULL)
        return 0;
    if (msg == WM_GETTEXT || msg == WM_GETTEXTLENGTH)
    {
        char *text = WindowText(hwnd);
        result = (long)strlen(text);
        if (msg == WM_GETTEXT)
        {
            result = wParam == 0 ? 0 : (result < (long)wParam ? result : (long)wParam - 1);
            if (wParam != 0)
            {
                memcpy(lParam, text, result);
                lParam[result] = 0;
            }
        }
        free(text);
    }
    else if (msg == WM_SETTEXT)
    {
        XStoreName(display, hwnd, lParam);
        XChangeProperty(display, hwnd, XInternAtom(display, "_NET_WM_NAME", False), XInternAtom(display, "UTF8_STRING", False),
                        8, PropModeReplace, (unsigned char *)lParam, (int)strlen(lParam));
        result = 1;
    }
    else if (msg == WM_CLOSE)
    {
        Atom deleteWindow = XInternAtom(display, "WM_DELETE_WINDOW", False), *protocols = NULL;
        int count = 0, i, polite = 0;
        if (XGetWMProtocols(display, hwnd, &protocols, &count))
        {
            for (i = 0; i < count; i++)
                polite = polite || protocols[i] == deleteWindow;
            XFree(protocols);
        }
        if (polite)
        {
            XEvent event;
            memset(&event, 0, sizeof event);
            event.xclient.type = ClientMessage;
            event.xclient.window = hwnd;
            event.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
            event.xclient.format = 32;
            event.xclient.data.l[0] = deleteWindow;
            event.xclient.data.l[1] = CurrentTime;
            XSendEvent(display, hwnd, False, NoEventMask, &event);
        }
        else
            XDestroyWindow(display, hwnd);
    }
    End(previous);
    return result;
}
