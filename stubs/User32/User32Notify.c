/* Stand-in for SendNotifyMessage of the Windows user32.dll, which Mono does not have. It posts the
   message to the window's queue the way Mono's own Windows Forms posts one on X11: a ClientMessage
   of the atom _SWF_PostMessageAtom sent to the window, which the window's message loop turns back
   into the message (hwnd, msg, wparam, lparam) and hands to the message filters. Xlib is opened at
   run time, so no X11 headers are needed to build it. */

#include <dlfcn.h>
#include <string.h>

typedef unsigned long XID;

typedef union {
    int type;
    struct {
        int type;
        unsigned long serial;
        int send_event;
        void *display;
        XID window;
        XID message_type;
        int format;
        long l[5];
    } xclient;
    long pad[24];
} XEvent;

#define CLIENT_MESSAGE 33

int SendNotifyMessage(void *hwnd, unsigned int msg, unsigned long wparam, long lparam)
{
    static void *x11;
    if (!x11 && !(x11 = dlopen("libX11.so.6", RTLD_NOW)))
        return 0;
    void *(*open_display)(const char *) = dlsym(x11, "XOpenDisplay");
    XID (*intern_atom)(void *, const char *, int) = dlsym(x11, "XInternAtom");
    int (*send_event)(void *, XID, int, long, XEvent *) = dlsym(x11, "XSendEvent");
    int (*flush)(void *) = dlsym(x11, "XFlush");
    int (*close_display)(void *) = dlsym(x11, "XCloseDisplay");
    void *display = open_display(0);
    if (!display)
        return 0;

    XEvent event;
    memset(&event, 0, sizeof event);
    event.xclient.type = CLIENT_MESSAGE;
    event.xclient.window = (XID)hwnd;
    event.xclient.message_type = intern_atom(display, "_SWF_PostMessageAtom", 0);
    event.xclient.format = 32;
    event.xclient.l[0] = (long)hwnd;
    event.xclient.l[1] = msg;
    event.xclient.l[2] = (long)wparam;
    event.xclient.l[3] = lparam;
    int sent = send_event(display, (XID)hwnd, 0, 0, &event);
    flush(display);
    close_display(display);
    return sent != 0;
}
