/*
 * Stand-in for the two user32.dll calls of DSkin.Common.Win32 (GetClassName, SendMessage), which
 * Mono on Linux does not have. Built as libuser32.so beside the program. Mono's windows have no
 * native window class, so GetClassName finds no name, and SendMessage has no native window to
 * deliver to.
 */
#include <stdint.h>

int GetClassName(void *hwnd, char *name, int max)
{
    (void)hwnd;
    if (max > 0)
        name[0] = 0;
    return 0;
}

intptr_t SendMessage(void *hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    (void)hwnd;
    (void)msg;
    (void)wparam;
    (void)lparam;
    return 0;
}
