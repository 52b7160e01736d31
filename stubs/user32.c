/*
 * Stand-in for Windows' user32.dll on X11, holding only mouse_event: the four button flags
 * the program uses press and release button 1 (left) and button 3 (right) at the pointer's
 * place through the XTest extension on $DISPLAY. Built as libuser32.so beside the program,
 * where Mono looks for "user32.dll".
 */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

/* Mouse event flags */
#define MOUSEEVENTF_LEFTDOWN 0x0002
#define MOUSEEVENTF_LEFTUP 0x0004
#define MOUSEEVENTF_RIGHTDOWN 0x0008
#define MOUSEEVENTF_RIGHTUP 0x0010

/* Presses and releases buttons at the pointer's place; dx, dy, data and extra are not used */
void mouse_event(uint32_t flags, uint32_t dx, uint32_t dy, uint32_t data, void *extra)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
    {
        return;
    }
    if (flags & MOUSEEVENTF_LEFTDOWN)
    {
        XTestFakeButtonEvent(display, 1, True, CurrentTime);
    }
    if (flags & MOUSEEVENTF_LEFTUP)
    {
        XTestFakeButtonEvent(display, 1, False, CurrentTime);
    }
    if (flags & MOUSEEVENTF_RIGHTDOWN)
    {
        XTestFakeButtonEvent(display, 3, True, CurrentTime);
    }
    if (flags & MOUSEEVENTF_RIGHTUP)
    {
        XTestFakeButtonEvent(display, 3, False, CurrentTime);
    }
    XSync(display, False);
    XCloseDisplay(display);
}
