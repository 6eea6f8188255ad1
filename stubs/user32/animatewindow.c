/* Stand-in for user32's AnimateWindow, which Mono lacks: no animation is drawn (the browser shows or hides the
   control itself right after the call); it reports success as user32 does. Mapped in by ElementBrowser.exe.config. */
int AnimateWindow(void *hwnd, int time, int flags)
{
    return 1;
}
