/*
 * Stand-in for Windows' user32.dll, built as libuser32.so where Mono looks for it, with the two
 * functions that Form1 calls to close its brief messages: FindWindow finds the X window whose
 * title (_NET_WM_NAME, UTF-8) is the one given, and PostMessage with WM_CLOSE asks that window
 * to close through the WM_DELETE_WINDOW client message. Other messages do nothing.
 */
#include <X11/Xlib.h>
#include <string.h>

#define WM_CLOSE 0x0010

static Display *display;
static Atom name, utf8, protocols, deleteWindow;

static Display *Connect(void)
{
    if (display == NULL && (display = XOpenDisplay(NULL)) != NULL)
    {
        name = XInternAtom(display, "_NET_WM_NAME", False);
        utf8 = XInternAtom(display, "UTF8_STRING", False);
        protocols = XInternAtom(display, "WM_PROTOCOLS", False);
        deleteWindow = XInternAtom(display, "WM_DELETE_WINDOW", False);
    }
    return display;
}

static Window FindTitle(Window window, const char *title)
{
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *value = NULL;
    Window found = 0;

    if (XGetWindowProperty(display, window, name, 0, 1024, False, utf8, &type, &format, &count, &after, &value) == Success && value != NULL)
    {
        if (strcmp((const char *)value, title) == 0)
        {
            found = window;
        }
        XFree(value);
    }

    Window root, parent, *children = NULL;
    unsigned int n = 0;
    if (found == 0 && XQueryTree(display, window, &root, &parent, &children, &n))
    {
        for (unsigned int i = 0; i < n && found == 0; i++)
        {
            found = FindTitle(children[i], title);
        }
        if (children != NULL)
        {
            XFree(children);
        }
    }
    return found;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    if (lpWindowName == NULL || Connect() == NULL)
    {
        return NULL;
    }
    return (void *)FindTitle(DefaultRootWindow(display), lpWindowName);
}

int PostMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
    if (msg != WM_CLOSE || hWnd == NULL || Connect() == NULL)
    {
        return 0;
    }
    XEvent event;
    memset(&event, 0, sizeof(event));
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hWnd;
    event.xclient.message_type = protocols;
    event.xclient.format = 32;
    event.xclient.data.l[0] = deleteWindow;
    event.xclient.data.l[1] = CurrentTime;
    XSendEvent(display, (Window)hWnd, False, NoEventMask, &event);
    XFlush(display);
    return 1;
}
