/* Stand-in for the user32.dll calls of MainForm and DialogNum. keybd_event prints each key
 * event (virtual-key code, scan code, flags) on standard output, so typed output can be read;
 * ReleaseCapture and SendMessage(WM_NCLBUTTONDOWN, HTCAPTION) drag a window by the pointer on
 * the X display, as Windows' move loop does. */
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>
#include <X11/Xlib.h>

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, uintptr_t dwExtraInfo)
{
    char line[64];
    int n = snprintf(line, sizeof line, "keybd_event vk=0x%02X scan=0x%02X flags=%u\n", bVk, bScan, dwFlags);
    (void)dwExtraInfo;
    if (write(1, line, n) < 0)
        return;
}

/* The drag below follows the pointer itself, so there is no capture to give up. */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int wMsg, int wParam, int lParam)
{
    (void)lParam;
    if (wMsg != 0xA1 || wParam != 2) /* WM_NCLBUTTONDOWN on HTCAPTION */
        return 0;
    Display *display = XOpenDisplay(NULL);
    if (!display)
        return 0;
    Window window = (Window)(uintptr_t)hwnd, root, parent, child, *children;
    unsigned int count, mask;
    /* Moves the top-level window that holds hwnd. */
    while (XQueryTree(display, window, &root, &parent, &children, &count))
    {
        if (children)
            XFree(children);
        if (parent == root)
            break;
        window = parent;
    }
    XWindowAttributes attributes;
    int startX, startY, x, y, winX, winY;
    XGetWindowAttributes(display, window, &attributes);
    XQueryPointer(display, root, &root, &child, &startX, &startY, &winX, &winY, &mask);
    while (XQueryPointer(display, root, &root, &child, &x, &y, &winX, &winY, &mask) && (mask & Button1Mask))
    {
        XMoveWindow(display, window, attributes.x + x - startX, attributes.y + y - startY);
        XFlush(display);
        usleep(10000);
    }
    XCloseDisplay(display);
    return 1;
}
