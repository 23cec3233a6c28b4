/*
 * Stand-in for the Windows display's gdi32.dll on Linux: the three calls Gdi32.LowColorDesktop
 * makes, answered from the X display that DISPLAY names. AppShell.dll.config maps gdi32.dll here.
 * Build: gcc -shared -fPIC -o libgdi32.so gdi32.c -lX11
 */
#include <X11/Xlib.h>

#define BITSPIXEL 12
#define PLANES 14

/* The device context of the screen is the X display connection. */
void *CreateDCW(const void *driver, const void *device, const void *output, const void *initData)
{
    return XOpenDisplay(NULL);
}

int GetDeviceCaps(void *hdc, int index)
{
    Display *display = hdc;
    if (display == NULL)
        return 0;
    if (index == BITSPIXEL)
        return DefaultDepth(display, DefaultScreen(display));
    if (index == PLANES)
        return 1;
    return 0;
}

int DeleteDC(void *hdc)
{
    return hdc != NULL && XCloseDisplay(hdc) == 0;
}
