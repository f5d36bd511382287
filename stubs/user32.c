/*
 * Stand-in for Windows' user32.dll over X11, built into bin/libuser32.so, where Mono finds it for
 * DllImport("user32.dll"). It holds only the functions that the USER32 class calls. Messages are
 * posted as Mono's WinForms X11 driver takes them: a ClientMessage of "_SWF_PostMessageAtom" with
 * {hWnd, msg, wParam, lParam}. WM_COPYDATA's data travels in a shared memory area that every
 * process maps at the same address, so its pointers are valid in the receiver.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/Xproto.h>
#include <X11/extensions/XTest.h>
#include <X11/extensions/XRes.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>

#define WM_HOTKEY 0x0312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define MOD_WIN 0x8
#define KEYEVENTF_KEYUP 0x2
#define INPUT_KEYBOARD 1
/* below 2 GiB: X carries 32-bit values and Mono sign-extends them */
#define AREA ((void *)0x30000000)
#define AREA_SIZE 0x10000
#define MAX_HOTKEYS 16

typedef struct {
	intptr_t dwData;
	uint32_t cbData;
	void *lpData;
} COPYDATASTRUCT;

/* INPUT as user32 lays it out: the union follows type at its own alignment, sized by MOUSEINPUT */
typedef struct {
	uint32_t type;
	union {
		struct { int32_t dx, dy; uint32_t mouseData, dwFlags, time; uintptr_t dwExtraInfo; } mi;
		struct { uint16_t wVk, wScan; uint32_t dwFlags, time; uintptr_t dwExtraInfo; } ki;
	};
} INPUT;

typedef struct {
	Window hWnd;
	int id;
	KeyCode code;
	unsigned int mods;
	int mod;
	int vk;
} HOTKEY;

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t thread;
static HOTKEY hotkeys[MAX_HOTKEYS];
static int hotkeyCount;
static int xerror;
static XErrorHandler previous;
static int shared;

__attribute__((constructor)) static void map_area(void) {
	char name[64];
	int fd;
	snprintf(name, sizeof name, "/user32-copydata-%d", (int)getuid());
	fd = shm_open(name, O_CREAT | O_RDWR, 0600);
	if (fd < 0) return;
	if (ftruncate(fd, AREA_SIZE) == 0)
		shared = mmap(AREA, AREA_SIZE, PROT_READ | PROT_WRITE, MAP_SHARED | MAP_FIXED_NOREPLACE, fd, 0) == AREA;
	close(fd);
}

static Display *open_display(void) {
	if (!display) {
		XInitThreads();
		display = XOpenDisplay(NULL);
	}
	return display;
}

/* Errors on this library's connection are kept in xerror; others go to the handler before. */
static int on_error(Display *d, XErrorEvent *e) {
	if (d != display) return previous ? previous(d, e) : 0;
	xerror = e->error_code;
	return 0;
}

static void trap(void) {
	xerror = 0;
	previous = XSetErrorHandler(on_error);
}

static int untrap(void) {
	XSync(display, False);
	XSetErrorHandler(previous);
	return xerror;
}

/* The keycode of a virtual key, or 0 for one it does not know. */
static KeyCode keycode(int vk) {
	KeySym sym = NoSymbol;
	if (vk >= 'A' && vk <= 'Z') sym = XK_a + (vk - 'A');
	else if (vk >= '0' && vk <= '9') sym = XK_0 + (vk - '0');
	else if (vk >= 0x70 && vk <= 0x7B) sym = XK_F1 + (vk - 0x70);
	else if (vk == 0x12) sym = XK_Alt_L;
	else if (vk == 0x0D) sym = XK_Return;
	return sym == NoSymbol ? 0 : XKeysymToKeycode(display, sym);
}

static void post(Window hWnd, long msg, long wParam, long lParam) {
	XEvent ev;
	memset(&ev, 0, sizeof ev);
	ev.xclient.type = ClientMessage;
	ev.xclient.window = hWnd;
	ev.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
	ev.xclient.format = 32;
	ev.xclient.data.l[0] = hWnd;
	ev.xclient.data.l[1] = msg;
	ev.xclient.data.l[2] = wParam;
	ev.xclient.data.l[3] = lParam;
	XSendEvent(display, hWnd, False, NoEventMask, &ev);
	XFlush(display);
}

/* Reads this library's connection and posts WM_HOTKEY for each grabbed key pressed. */
static void *read_keys(void *unused) {
	XEvent ev;
	int i;
	for (;;) {
		XNextEvent(display, &ev);
		if (ev.type != KeyPress) continue;
		pthread_mutex_lock(&lock);
		for (i = 0; i < hotkeyCount; i++) {
			HOTKEY *h = &hotkeys[i];
			if (h->code == ev.xkey.keycode && h->mods == (ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)))
				post(h->hWnd, WM_HOTKEY, h->id, h->mod | (h->vk << 16));
		}
		pthread_mutex_unlock(&lock);
	}
	return NULL;
}

int RegisterHotKey(Window hWnd, int id, int mod, int vk) {
	HOTKEY h;
	int ok;
	if (!open_display() || hotkeyCount == MAX_HOTKEYS) return 0;
	h.hWnd = hWnd;
	h.id = id;
	h.mod = mod;
	h.vk = vk;
	h.code = keycode(vk);
	h.mods = (mod & MOD_ALT ? Mod1Mask : 0) | (mod & MOD_CONTROL ? ControlMask : 0)
		| (mod & MOD_SHIFT ? ShiftMask : 0) | (mod & MOD_WIN ? Mod4Mask : 0);
	if (!h.code) return 0;

	pthread_mutex_lock(&lock);
	trap();
	XGrabKey(display, h.code, h.mods, DefaultRootWindow(display), False, GrabModeAsync, GrabModeAsync);
	ok = untrap() != BadAccess;
	if (ok) hotkeys[hotkeyCount++] = h;
	pthread_mutex_unlock(&lock);
	if (ok && !thread) pthread_create(&thread, NULL, read_keys, NULL);
	return ok;
}

int UnregisterHotKey(Window hWnd, int id) {
	int i;
	if (!display) return 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < hotkeyCount; i++) {
		if (hotkeys[i].hWnd == hWnd && hotkeys[i].id == id) {
			XUngrabKey(display, hotkeys[i].code, hotkeys[i].mods, DefaultRootWindow(display));
			XFlush(display);
			hotkeys[i] = hotkeys[--hotkeyCount];
			pthread_mutex_unlock(&lock);
			return 1;
		}
	}
	pthread_mutex_unlock(&lock);
	return 0;
}

/* Posts the message with a copy of the COPYDATASTRUCT and its data in the shared area. */
int SendMessage(Window hWnd, int msg, intptr_t wParam, COPYDATASTRUCT *cds) {
	XWindowAttributes attributes;
	COPYDATASTRUCT *copy = AREA;
	uint32_t size;
	if (!hWnd || !shared || !open_display()) return 0;
	pthread_mutex_lock(&lock);
	trap();
	XGetWindowAttributes(display, hWnd, &attributes);
	if (untrap()) {
		pthread_mutex_unlock(&lock);
		return 0;
	}
	size = cds->cbData < AREA_SIZE - sizeof *copy ? cds->cbData : AREA_SIZE - sizeof *copy;
	*copy = *cds;
	copy->cbData = size;
	copy->lpData = copy + 1;
	memcpy(copy->lpData, cds->lpData, size);
	post(hWnd, msg, wParam, (long)(intptr_t)copy);
	pthread_mutex_unlock(&lock);
	return 1;
}

/* The child of the root window that holds w. */
static Window top_level(Window w) {
	Window root, parent, *children;
	unsigned int n;
	while (XQueryTree(display, w, &root, &parent, &children, &n)) {
		if (children) XFree(children);
		if (parent == root || parent == None) break;
		w = parent;
	}
	return w;
}

Window GetForegroundWindow(void) {
	Window focus, root;
	int revert, x, y, wx, wy;
	unsigned int mask;
	if (!open_display()) return 0;
	pthread_mutex_lock(&lock);
	XGetInputFocus(display, &focus, &revert);
	/* PointerRoot: the keyboard goes to the window under the pointer */
	if (focus == PointerRoot)
		XQueryPointer(display, DefaultRootWindow(display), &root, &focus, &x, &y, &wx, &wy, &mask);
	if (focus != None && focus != PointerRoot && focus != DefaultRootWindow(display)) focus = top_level(focus);
	else focus = 0;
	pthread_mutex_unlock(&lock);
	return focus;
}

Window FindWindow(const char *className, const char *windowName) {
	Window root, parent, *children, found = 0;
	unsigned int n;
	XClassHint hint;
	char *name;
	if (!open_display()) return 0;
	pthread_mutex_lock(&lock);
	if (XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &n)) {
		/* top of the stacking order first */
		while (n-- > 0 && !found) {
			if (!XGetClassHint(display, children[n], &hint)) continue;
			if (!strcmp(hint.res_class, className)) {
				if (!windowName) found = children[n];
				else if (XFetchName(display, children[n], &name)) {
					if (!strcmp(name, windowName)) found = children[n];
					XFree(name);
				}
			}
			XFree(hint.res_name);
			XFree(hint.res_class);
		}
		if (children) XFree(children);
	}
	pthread_mutex_unlock(&lock);
	return found;
}

int SetForegroundWindow(Window hWnd) {
	int error;
	if (!open_display()) return 0;
	pthread_mutex_lock(&lock);
	trap();
	XRaiseWindow(display, hWnd);
	XSetInputFocus(display, hWnd, RevertToPointerRoot, CurrentTime);
	error = untrap();
	pthread_mutex_unlock(&lock);
	return !error;
}

int SendInput(int count, const INPUT *inputs, int size) {
	int i, sent = 0;
	if (size != sizeof(INPUT) || !open_display()) return 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < count; i++) {
		KeyCode code = keycode(inputs[i].ki.wVk);
		if (inputs[i].type != INPUT_KEYBOARD || !code) continue;
		XTestFakeKeyEvent(display, code, !(inputs[i].ki.dwFlags & KEYEVENTF_KEYUP), CurrentTime);
		sent++;
	}
	XFlush(display);
	pthread_mutex_unlock(&lock);
	return sent;
}

intptr_t GetMessageExtraInfo(void) {
	return 0;
}

/* The pid of the X client that owns hWnd, from the X-Resource extension. */
int GetWindowThreadProcessId(Window hWnd, int *pid) {
	XResClientIdSpec spec = { hWnd, XRES_CLIENT_ID_PID_MASK };
	XResClientIdValue *ids = NULL;
	long count = 0, i;
	*pid = 0;
	if (!hWnd || !open_display()) return 0;
	pthread_mutex_lock(&lock);
	trap();
	if (XResQueryClientIds(display, 1, &spec, &count, &ids) == Success) {
		for (i = 0; i < count && *pid <= 0; i++) *pid = XResGetClientPid(&ids[i]);
		XResClientIdsDestroy(count, ids);
	}
	untrap();
	pthread_mutex_unlock(&lock);
	if (*pid < 0) *pid = 0;
	return *pid ? *pid : 0;
}
