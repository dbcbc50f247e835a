/*
 * Stand-in for the Windows host libraries shell32.dll and user32.dll.
 *
 * This is a stand-in, not the real thing: it lets HTMLGenerator run under Mono on
 * Linux, where Mono resolves [DllImport("shell32.dll")] to libshell32.so and
 * [DllImport("user32.dll")] to libuser32.so next to the executable.  Only the entry
 * points the program calls are provided:
 *
 *   shell32: ExtractAssociatedIcon (and ExtractAssociatedIconW)
 *            - returns a blank, fully transparent 32x32 icon.  Under Mono's
 *              System.Drawing an icon handle is a libgdiplus image (GpBitmap*),
 *              which Icon.FromHandle clones.
 *   user32:  DestroyIcon
 *            - disposes such an icon with GdipDisposeImage.
 *            EnumWindows, GetWindowText (and GetWindowTextW), SendMessage, PostMessage
 *            - no window of another program can be reached here, so EnumWindows
 *              enumerates none, GetWindowText yields an empty string, and
 *              SendMessage/PostMessage do nothing.
 *
 * One source file builds both libraries (see build.sh): -DSTUB_SHELL32 selects the
 * shell32 entry points, -DSTUB_USER32 the user32 ones.  Link with -lgdiplus.
 */

#include <stdint.h>
#include <stddef.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

typedef int BOOL;

/* --- The few libgdiplus declarations needed (no headers are installed for it). --- */

typedef int GpStatus;                 /* 0 == Ok */
typedef void GpImage;                 /* GpBitmap is a GpImage */
typedef int PixelFormat;

#define GDIP_OK 0
#define PixelFormat32bppARGB 0x0026200A

typedef struct {
	uint32_t GdiplusVersion;
	void *DebugEventCallback;
	BOOL SuppressBackgroundThread;
	BOOL SuppressExternalCodecs;
} GdiplusStartupInput;

typedef struct {
	void *NotificationHook;
	void *NotificationUnhook;
} GdiplusStartupOutput;

extern GpStatus GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, GdiplusStartupOutput *output);
extern GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, PixelFormat format, uint8_t *scan0, GpImage **bitmap);
extern GpStatus GdipDisposeImage(GpImage *image);

#ifdef STUB_SHELL32

#define ICON_SIZE 32

static int gdiplus_started;

/* Mono's System.Drawing starts libgdiplus itself, but only once System.Drawing has
   been touched; this call may come first, so start it here (once).  The token is
   never shut down, like the one Mono keeps. */
static void start_gdiplus(void)
{
	uintptr_t token = 0;
	GdiplusStartupInput input = { 1, NULL, 0, 0 };
	GdiplusStartupOutput output = { NULL, NULL };
	if (gdiplus_started)
		return;
	gdiplus_started = 1;
	GdiplusStartup(&token, &input, &output);
}

/* HICON ExtractAssociatedIcon(HINSTANCE hInst, LPWSTR pszIconPath, WORD *piIcon)
   The path is ignored; every file gets the same blank icon.  Returns NULL on failure. */
EXPORT void *ExtractAssociatedIcon(void *hInst, const uint16_t *path, uint16_t *index)
{
	GpImage *bmp = NULL;

	(void)hInst;
	(void)path;
	if (index)
		*index = 0;
	start_gdiplus();
	if (GdipCreateBitmapFromScan0(ICON_SIZE, ICON_SIZE, 0, PixelFormat32bppARGB, NULL, &bmp) != GDIP_OK)
		return NULL;
	return bmp;
}

EXPORT void *ExtractAssociatedIconW(void *hInst, const uint16_t *path, uint16_t *index)
{
	return ExtractAssociatedIcon(hInst, path, index);
}

#endif /* STUB_SHELL32 */

#ifdef STUB_USER32

/* BOOL DestroyIcon(HICON hIcon): frees an icon made by ExtractAssociatedIcon. */
EXPORT BOOL DestroyIcon(void *icon)
{
	if (!icon)
		return 0;
	return GdipDisposeImage(icon) == GDIP_OK;
}

/* BOOL EnumWindows(WNDENUMPROC lpEnumFunc, LPARAM lParam): there are no windows of
   other programs to enumerate, so the callback is never called. */
EXPORT BOOL EnumWindows(void *callback, intptr_t lParam)
{
	(void)callback;
	(void)lParam;
	return 1;
}

/* int GetWindowTextW(HWND hWnd, LPWSTR lpString, int nMaxCount): always empty. */
EXPORT int GetWindowText(void *hWnd, uint16_t *text, int maxCount)
{
	(void)hWnd;
	if (text && maxCount > 0)
		text[0] = 0;
	return 0;
}

EXPORT int GetWindowTextW(void *hWnd, uint16_t *text, int maxCount)
{
	return GetWindowText(hWnd, text, maxCount);
}

/* LRESULT SendMessage(HWND, UINT, WPARAM, LPARAM): nobody to send to. */
EXPORT intptr_t SendMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	(void)hWnd;
	(void)msg;
	(void)wParam;
	(void)lParam;
	return 0;
}

/* BOOL PostMessage(HWND, UINT, WPARAM, LPARAM): nobody to post to; reports failure. */
EXPORT BOOL PostMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	(void)hWnd;
	(void)msg;
	(void)wParam;
	(void)lParam;
	return 0;
}

#endif /* STUB_USER32 */
