/* Stand-in for the Windows host (user32.dll): the two functions that Aqulina's
   src/Data/TextClipboard.cs calls through [DllImport("user32.dll")]. Mono loads this
   as libuser32.dll.so from the folder of Aqulina.exe. It answers as a desktop on
   which no foreign window exists: no window is in the foreground and none has the
   keyboard focus, so both return the null window handle. */

#include <stdint.h>

/* HWND GetForegroundWindow(void) */
intptr_t GetForegroundWindow(void)
{
    return 0;
}

/* HWND GetFocus(void) */
intptr_t GetFocus(void)
{
    return 0;
}
