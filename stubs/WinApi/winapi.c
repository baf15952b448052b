/*
 * Stand-in for the Windows API functions that the program imports from shell32.dll, user32.dll
 * and kernel32.dll, as a native library for Linux (libwinapi.so), mapped by Mono's dllmap in
 * each assembly's .config (WinApi.config). Only the imported functions the code calls are here.
 * Imports without a CharSet are ANSI, so strings are char*. Window functions work on the X11
 * display named by DISPLAY (libX11 is loaded when needed); where X11 has no such thing (Windows
 * messages, system menus) they report that there is no such window or menu.
 */
#include <dlfcn.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define MAX_PATH 260
#define CSIDL_LOCAL_APPDATA 0x001c
#define S_OK 0
#define E_FAIL ((int)0x80004005)
#define E_INVALIDARG ((int)0x80070057)

/* shell32: the folder Mono gives for Environment.SpecialFolder.LocalApplicationData. */
int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, char *pszPath)
{
	const char *data = getenv("XDG_DATA_HOME");
	const char *home = getenv("HOME");
	int n;

	if ((nFolder & 0xff) != CSIDL_LOCAL_APPDATA)
		return E_INVALIDARG;
	if (home == NULL || *home == '\0') {
		struct passwd *pw = getpwuid(getuid());
		home = pw ? pw->pw_dir : "/";
	}
	if (data != NULL && *data != '\0')
		n = snprintf(pszPath, MAX_PATH, "%s", data);
	else
		n = snprintf(pszPath, MAX_PATH, "%s/.local/share", home);
	if (n < 0 || n >= MAX_PATH) {
		pszPath[0] = '\0';
		return E_FAIL;
	}
	return S_OK;
}

/* kernel32 */
void Sleep(unsigned int dwMilliseconds)
{
	struct timespec ts = { dwMilliseconds / 1000, (long)(dwMilliseconds % 1000) * 1000000L };
	while (nanosleep(&ts, &ts) != 0)
		;
}

/* The few Xlib calls used, loaded from libX11 on first use. */
typedef unsigned long XWindow;
static struct {
	int tried;
	void *(*OpenDisplay)(const char *);
	int (*CloseDisplay)(void *);
	XWindow (*DefaultRootWindow)(void *);
	int (*QueryTree)(void *, XWindow, XWindow *, XWindow *, XWindow **, unsigned int *);
	int (*FetchName)(void *, XWindow, char **);
	int (*Free)(void *);
	int (*RaiseWindow)(void *, XWindow);
	int (*LowerWindow)(void *, XWindow);
	int (*MapWindow)(void *, XWindow);
	int (*UnmapWindow)(void *, XWindow);
	int (*MoveWindow)(void *, XWindow, int, int);
	int (*ResizeWindow)(void *, XWindow, unsigned int, unsigned int);
	int (*Sync)(void *, int);
} x;

static void *open_display(void)
{
	if (!x.tried) {
		void *lib = dlopen("libX11.so.6", RTLD_NOW);
		x.tried = 1;
		if (lib != NULL) {
#define LOAD(name) *(void **)&x.name = dlsym(lib, "X" #name)
			LOAD(OpenDisplay); LOAD(CloseDisplay); LOAD(DefaultRootWindow); LOAD(QueryTree);
			LOAD(FetchName); LOAD(Free); LOAD(RaiseWindow); LOAD(LowerWindow); LOAD(MapWindow);
			LOAD(UnmapWindow); LOAD(MoveWindow); LOAD(ResizeWindow); LOAD(Sync);
		}
	}
	return x.OpenDisplay ? x.OpenDisplay(NULL) : NULL;
}

/*
 * Walks the window tree under w (whose top-level window is top) for a window named name, or for
 * the window want; returns it, and its top-level window in *top_out.
 */
static XWindow find(void *dpy, XWindow w, XWindow top, const char *name, XWindow want, XWindow *top_out)
{
	XWindow root, parent, *children = NULL, found = 0;
	unsigned int i, n = 0;
	char *title = NULL;

	if (top != 0) {
		if (want != 0 && w == want)
			found = w;
		else if (want == 0 && x.FetchName(dpy, w, &title) && title != NULL)
			found = (name == NULL || strcmp(title, name) == 0) ? w : 0;
		if (title != NULL)
			x.Free(title);
		if (found) {
			*top_out = top;
			return found;
		}
	}
	if (!x.QueryTree(dpy, w, &root, &parent, &children, &n))
		return 0;
	for (i = n; i-- > 0 && !found; )  /* topmost first */
		found = find(dpy, children[i], top ? top : children[i], name, want, top_out);
	if (children != NULL)
		x.Free(children);
	return found;
}

/* user32: the window with this title (X11 has no window classes), or 0 if there is none. */
int FindWindow(const char *lpClassName, const char *lpWindowName)
{
	void *dpy = open_display();
	XWindow top, w = 0;

	if (dpy == NULL)
		return 0;
	w = find(dpy, x.DefaultRootWindow(dpy), 0, lpWindowName, 0, &top);
	x.CloseDisplay(dpy);
	return (int)w;
}

/* user32: X11 windows have no Windows message queue, so no window takes the message. */
int SendMessage(int hWnd, int Msg, int wParam, int lParam)
{
	return 0;
}

#define HWND_BOTTOM 1
#define SWP_NOSIZE 0x1
#define SWP_NOMOVE 0x2
#define SWP_NOZORDER 0x4
#define SWP_SHOWWINDOW 0x40
#define SWP_HIDEWINDOW 0x80

/* user32: places the window's top-level window; 0 if there is no such window. */
int SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
	void *dpy = open_display();
	XWindow top = 0;

	if (dpy == NULL)
		return 0;
	if (hWnd == 0 || !find(dpy, x.DefaultRootWindow(dpy), 0, NULL, (XWindow)(unsigned int)hWnd, &top)) {
		x.CloseDisplay(dpy);
		return 0;
	}
	if (!(uFlags & SWP_NOMOVE))
		x.MoveWindow(dpy, top, X, Y);
	if (!(uFlags & SWP_NOSIZE) && cx > 0 && cy > 0)
		x.ResizeWindow(dpy, top, cx, cy);
	if (uFlags & SWP_SHOWWINDOW)
		x.MapWindow(dpy, top);
	if (uFlags & SWP_HIDEWINDOW)
		x.UnmapWindow(dpy, top);
	if (!(uFlags & SWP_NOZORDER)) {
		if (hWndInsertAfter == HWND_BOTTOM)
			x.LowerWindow(dpy, top);
		else
			x.RaiseWindow(dpy, top);
	}
	x.Sync(dpy, 0);
	x.CloseDisplay(dpy);
	return 1;
}

/* user32: X11 windows have no system menu. */
int GetSystemMenu(int hWnd, int bRevert)
{
	return 0;
}

/* user32: -1, the menu item does not exist (there is no system menu to hold it). */
int EnableMenuItem(int hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
	return -1;
}
