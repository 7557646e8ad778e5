/*
 * Stand-in for the Windows input method API (imm32.dll), which Mono on Linux does not have.
 * Built as libimm32.so beside the program; it exports only the calls that DSkin.DirectUI.Ime
 * makes. There is no input method context here, so ImmGetContext gives none and the other
 * calls do nothing.
 */
#include <stdint.h>

void *ImmGetContext(void *hwnd)
{
    (void)hwnd;
    return 0;
}

int ImmSetCompositionWindow(void *context, void *form)
{
    (void)context;
    (void)form;
    return 0;
}

int ImmReleaseContext(void *hwnd, void *context)
{
    (void)hwnd;
    (void)context;
    return 1;
}
