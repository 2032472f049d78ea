/* Stand-in for Windows' user32.dll, built to libuser32.so beside the assemblies so that Mono finds
   it for DllImport("user32.dll"). No other program's windows exist here and no window manager
   takes orders: capture is only remembered, FindWindow finds no window, and a message to a window
   that does not answer returns 0, as on Windows. */
#include <stdint.h>

static void *captured;

void *SetCapture(void *hwnd)
{
    void *previous = captured;
    captured = hwnd;
    return previous;
}

int ReleaseCapture(void)
{
    captured = 0;
    return 1;
}

intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

void *FindWindow(const char *className, const char *windowName)
{
    return 0;
}
