/* Plain stand-in for the Windows user32.dll functions that ElleLix (Desktop.exe) imports, so that
 * its code runs under Mono on Linux, where there is no Win32 window manager. Mono loads it for
 * DllImport("user32.dll") as libuser32.so (and libUser32.so) from beside Desktop.exe. Each function
 * answers the way Windows answers when the call has nothing to act on: no global hotkeys, no
 * clipboard viewer chain, no foreground window, no key injection. */
#include <stdint.h>

typedef void *HWND;

int GetWindowRect(HWND hWnd, void *rect) { return 0; }
int RegisterHotKey(HWND hWnd, int id, uint32_t modifiers, uint32_t vk) { return 0; }
int UnregisterHotKey(HWND hWnd, int id) { return 0; }
HWND SetClipboardViewer(HWND hWnd) { return 0; }
intptr_t SendMessage(HWND hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
void keybd_event(uint8_t vk, uint8_t scan, int flags, int extraInfo) { }
int SetForegroundWindow(HWND hWnd) { return 0; }
HWND GetForegroundWindow(void) { return 0; }
int GetWindowText(HWND hWnd, void *text, int count) { return 0; }
uint32_t GetWindowThreadProcessId(HWND hWnd, uint32_t *processId) { if (processId) *processId = 0; return 0; }
HWND FindWindow(const char *className, const char *windowName) { return 0; }
void *GetWindowDC(HWND hWnd) { return 0; }
int ReleaseDC(HWND hWnd, void *hDC) { return 0; }
int ReleaseCapture(void) { return 0; }
