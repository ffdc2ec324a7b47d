/* Stand-in for GetFocus and SetFocus of the Windows user32.dll, which Mono does not have. Mono's
   Windows Forms keeps the keyboard focus among its own controls and hands no native window
   handle for it to other code, so GetFocus knows no focused window (0) and SetFocus, given one,
   changes nothing and answers 0 as for a window it cannot focus. */

void *GetFocus(void)
{
    return 0;
}

void *SetFocus(void *hwnd)
{
    (void)hwnd;
    return 0;
}
