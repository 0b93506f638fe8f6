/* Stand-in for the one Windows user32.dll call the main window makes, GetKeyState (frmDSO.cs), which
 * mono does not provide: whether a letter or digit key is held down, read from the X server's keymap.
 * Mapped to user32.dll for the program by src/App.config. Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 */
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;

/* Windows' answer: the high bit (0x8000, negative as a short) while the key is down. */
int GetKeyState(int key)
{
    char keys[32];
    KeySym sym;
    KeyCode code;

    if (key >= 'A' && key <= 'Z')
        sym = XK_a + (key - 'A');
    else if (key >= '0' && key <= '9')
        sym = XK_0 + (key - '0');
    else
        return 0;
    if (!display && !(display = XOpenDisplay(NULL)))
        return 0;
    code = XKeysymToKeycode(display, sym);
    XQueryKeymap(display, keys);
    return code && (keys[code / 8] & (1 << (code % 8))) ? (short)0x8000 : 0;
}
