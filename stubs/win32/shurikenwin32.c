/*
 * Stand-in for the Windows API calls Shuriken makes (user32, kernel32, shfolder), which do not
 * exist here. Mono maps those DLL names to this library (<dllmap> in the exe's App.config).
 *
 * RegisterHotKey / UnregisterHotKey: a real key grab on the X root window (XGrabKey). When the
 *   combination is pressed, WM_HOTKEY (id, (vk << 16) | modifiers) is posted to the registered
 *   window the way Mono's X11 driver delivers posted messages (a ClientMessage of type
 *   _SWF_PostMessageAtom), once the combination's modifiers are released.
 * CreateMutex / ReleaseMutex / CloseHandle / SetLastError: a named lock (an flock'ed file in the
 *   temp folder); error 183 (ERROR_ALREADY_EXISTS) when another holder has it.
 * SHGetFolderPath: the special folders under SHURIKEN_SHELL_ROOT (else ~/ShurikenShell), the same
 *   table as the Shell32 stand-in.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

#define ERROR_ALREADY_EXISTS 183
#define WM_HOTKEY 0x0312
#define MOD_ALT 0x0001
#define MOD_CONTROL 0x0002
#define MOD_SHIFT 0x0004
#define MOD_WIN 0x0008
#define MAX_HOTKEYS 16

/* ---- CreateMutex / ReleaseMutex / CloseHandle / SetLastError ---- */

void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    char path[4096];
    const char *tmp = getenv("TMPDIR");
    int fd;

    snprintf(path, sizeof(path), "%s/%s.lock", tmp ? tmp : "/tmp", name ? name : "unnamed");
    for (char *p = path + strlen(tmp ? tmp : "/tmp") + 1; *p; p++)
    {
        if (*p == '/' || *p == '\\')
        {
            *p = '_';
        }
    }
    fd = open(path, O_CREAT | O_RDWR | O_CLOEXEC, 0600);
    if (fd < 0)
    {
        return NULL;
    }
    if (flock(fd, LOCK_EX | LOCK_NB) != 0)
    {
        /* Another holder has it: a handle is still returned, as Windows does. */
        close(fd);
        errno = ERROR_ALREADY_EXISTS;
        return (void *)(long)-1;
    }
    errno = 0;
    return (void *)(long)(fd + 1);
}

int ReleaseMutex(void *handle)
{
    long fd = (long)handle - 1;
    if (fd < 0)
    {
        return 0;
    }
    flock((int)fd, LOCK_UN);
    errno = 0;
    return 1;
}

int CloseHandle(void *handle)
{
    long fd = (long)handle - 1;
    if (fd < 0)
    {
        return 0;
    }
    close((int)fd);
    errno = 0;
    return 1;
}

void SetLastError(unsigned int code)
{
    errno = (int)code;
}

/* ---- SHGetFolderPath ---- */

int SHGetFolderPath(void *owner, int folder, void *token, int flags, char *path)
{
    const char *name;
    const char *root = getenv("SHURIKEN_SHELL_ROOT");
    const char *home = getenv("HOME");

    switch (folder)
    {
        case 0: name = "Desktop"; break;
        case 3: name = "Control Panel"; break;
        case 6: name = "Favorites"; break;
        case 11: name = "Start Menu"; break;
        case 22: name = "Common Start Menu"; break;
        case 31: name = "Common Favorites"; break;
        default: return (int)0x80004005; /* E_FAIL */
    }
    if (root && *root)
    {
        snprintf(path, 260, "%s/%s", root, name);
    }
    else
    {
        snprintf(path, 260, "%s/ShurikenShell/%s", home ? home : ".", name);
    }
    return 0;
}

/* ---- RegisterHotKey / UnregisterHotKey ---- */

typedef struct
{
    int used;
    unsigned long window;
    int id;
    unsigned int modifiers;
    unsigned int vk;
    KeyCode keycode;
    unsigned int xmods;
} Hotkey;

static Display *s_display;
static Atom s_postAtom;
static Hotkey s_hotkeys[MAX_HOTKEYS];
static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t s_thread;
static int s_grabFailed;

static int OnXError(Display *display, XErrorEvent *error)
{
    s_grabFailed = 1;
    return 0;
}

static KeySym KeySymForVk(unsigned int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    switch (vk)
    {
        case 0x08: return XK_BackSpace;
        case 0x09: return XK_Tab;
        case 0x0D: return XK_Return;
        case 0x1B: return XK_Escape;
        case 0x20: return XK_space;
        case 0x21: return XK_Prior;
        case 0x22: return XK_Next;
        case 0x23: return XK_End;
        case 0x24: return XK_Home;
        case 0x25: return XK_Left;
        case 0x26: return XK_Up;
        case 0x27: return XK_Right;
        case 0x28: return XK_Down;
        case 0x2D: return XK_Insert;
        case 0x2E: return XK_Delete;
        case 0xC0: return XK_grave;
    }
    return NoSymbol;
}

static unsigned int XModsFor(unsigned int modifiers)
{
    unsigned int xmods = 0;
    if (modifiers & MOD_ALT) xmods |= Mod1Mask;
    if (modifiers & MOD_CONTROL) xmods |= ControlMask;
    if (modifiers & MOD_SHIFT) xmods |= ShiftMask;
    if (modifiers & MOD_WIN) xmods |= Mod4Mask;
    return xmods;
}

/* The grab also holds with Caps Lock and Num Lock on. */
static const unsigned int s_lockMasks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void Grab(Hotkey *hotkey, int grab)
{
    Window root = DefaultRootWindow(s_display);
    for (unsigned int i = 0; i < sizeof(s_lockMasks) / sizeof(s_lockMasks[0]); i++)
    {
        if (grab)
        {
            XGrabKey(s_display, hotkey->keycode, hotkey->xmods | s_lockMasks[i], root, False, GrabModeAsync, GrabModeAsync);
        }
        else
        {
            XUngrabKey(s_display, hotkey->keycode, hotkey->xmods | s_lockMasks[i], root);
        }
    }
}

static int ModifiersDown(void)
{
    static const KeySym modifiers[] = { XK_Control_L, XK_Control_R, XK_Shift_L, XK_Shift_R, XK_Alt_L, XK_Alt_R, XK_Super_L, XK_Super_R, XK_Meta_L, XK_Meta_R };
    char keys[32];
    XQueryKeymap(s_display, keys);
    for (unsigned int i = 0; i < sizeof(modifiers) / sizeof(modifiers[0]); i++)
    {
        KeyCode code = XKeysymToKeycode(s_display, modifiers[i]);
        if (code && (keys[code / 8] & (1 << (code % 8))))
        {
            return 1;
        }
    }
    return 0;
}

static void PostHotkey(Hotkey *hotkey)
{
    XEvent event;
    memset(&event, 0, sizeof(event));
    event.xclient.type = ClientMessage;
    event.xclient.window = hotkey->window;
    event.xclient.message_type = s_postAtom;
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hotkey->window;
    event.xclient.data.l[1] = WM_HOTKEY;
    event.xclient.data.l[2] = hotkey->id;
    event.xclient.data.l[3] = (long)((hotkey->vk << 16) | hotkey->modifiers);
    XSendEvent(s_display, hotkey->window, False, NoEventMask, &event);
    XFlush(s_display);
}

static void *EventLoop(void *unused)
{
    struct pollfd fd;
    fd.fd = ConnectionNumber(s_display);
    fd.events = POLLIN;
    for (;;)
    {
        Hotkey pressed = { 0 };
        int found = 0;

        poll(&fd, 1, 100);
        pthread_mutex_lock(&s_lock);
        while (XPending(s_display))
        {
            XEvent event;
            XNextEvent(s_display, &event);
            if (event.type != KeyPress)
            {
                continue;
            }
            /* End the grab at once, so that the releases of the combination's keys reach the
               focused window as usual and Mono does not keep a modifier "down". */
            XUngrabKeyboard(s_display, event.xkey.time);
            XFlush(s_display);
            unsigned int state = event.xkey.state & ~(LockMask | Mod2Mask);
            for (int i = 0; i < MAX_HOTKEYS; i++)
            {
                if (s_hotkeys[i].used && s_hotkeys[i].keycode == event.xkey.keycode && s_hotkeys[i].xmods == state)
                {
                    pressed = s_hotkeys[i];
                    found = 1;
                }
            }
        }
        pthread_mutex_unlock(&s_lock);

        if (found)
        {
            /* Wait (at most 3 s) until the modifiers are up before the window hears of it. */
            for (int wait = 0; wait < 300; wait++)
            {
                pthread_mutex_lock(&s_lock);
                int down = ModifiersDown();
                pthread_mutex_unlock(&s_lock);
                if (!down)
                {
                    break;
                }
                usleep(10000);
            }
            pthread_mutex_lock(&s_lock);
            PostHotkey(&pressed);
            pthread_mutex_unlock(&s_lock);
        }
    }
    return NULL;
}

static int EnsureDisplay(void)
{
    if (s_display)
    {
        return 1;
    }
    s_display = XOpenDisplay(NULL);
    if (!s_display)
    {
        return 0;
    }
    s_postAtom = XInternAtom(s_display, "_SWF_PostMessageAtom", False);
    pthread_create(&s_thread, NULL, EventLoop, NULL);
    return 1;
}

int UnregisterHotKey(void *window, int id)
{
    int done = 0;
    pthread_mutex_lock(&s_lock);
    if (s_display)
    {
        for (int i = 0; i < MAX_HOTKEYS; i++)
        {
            if (s_hotkeys[i].used && s_hotkeys[i].window == (unsigned long)window && s_hotkeys[i].id == id)
            {
                Grab(&s_hotkeys[i], 0);
                s_hotkeys[i].used = 0;
                done = 1;
            }
        }
        XSync(s_display, False);
    }
    pthread_mutex_unlock(&s_lock);
    errno = done ? 0 : 1419; /* ERROR_HOTKEY_NOT_REGISTERED */
    return done;
}

int RegisterHotKey(void *window, int id, unsigned int modifiers, unsigned int vk)
{
    KeySym keysym = KeySymForVk(vk);
    int slot = -1;
    int result = 0;
    int error = 0;

    pthread_mutex_lock(&s_lock);
    if (!EnsureDisplay())
    {
        error = 1400; /* ERROR_INVALID_WINDOW_HANDLE: no display */
    }
    else if (keysym == NoSymbol || XKeysymToKeycode(s_display, keysym) == 0)
    {
        error = 87; /* ERROR_INVALID_PARAMETER */
    }
    else
    {
        for (int i = 0; i < MAX_HOTKEYS; i++)
        {
            if (s_hotkeys[i].used && s_hotkeys[i].window == (unsigned long)window && s_hotkeys[i].id == id)
            {
                error = 1409; /* ERROR_HOTKEY_ALREADY_REGISTERED */
            }
            if (!s_hotkeys[i].used && slot < 0)
            {
                slot = i;
            }
        }
        if (!error && slot < 0)
        {
            error = 8; /* ERROR_NOT_ENOUGH_MEMORY */
        }
    }
    if (!error)
    {
        Hotkey *hotkey = &s_hotkeys[slot];
        hotkey->window = (unsigned long)window;
        hotkey->id = id;
        hotkey->modifiers = modifiers;
        hotkey->vk = vk;
        hotkey->keycode = XKeysymToKeycode(s_display, keysym);
        hotkey->xmods = XModsFor(modifiers);

        /* A combination another client holds makes the server answer BadAccess. */
        XSync(s_display, False);
        int (*previous)(Display *, XErrorEvent *) = XSetErrorHandler(OnXError);
        s_grabFailed = 0;
        Grab(hotkey, 1);
        XSync(s_display, False);
        XSetErrorHandler(previous);
        if (s_grabFailed)
        {
            Grab(hotkey, 0);
            XSync(s_display, False);
            error = 1409; /* ERROR_HOTKEY_ALREADY_REGISTERED */
        }
        else
        {
            hotkey->used = 1;
            result = 1;
        }
    }
    pthread_mutex_unlock(&s_lock);
    errno = error;
    return result;
}
