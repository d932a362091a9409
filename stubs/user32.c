/* Stand-in for the Windows window manager (user32.dll), which does not exist on this machine.
 * Mono loads it as libuser32.so from the program's folder. It implements exactly the functions
 * that Common's NativeMethods declares; each does nothing visible and returns what success
 * returns on Windows. */
#include <stdint.h>

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int x, int y, int cx, int cy, int flags) { return 1; }

/* No previous parent. */
void *SetParent(void *hWndChild, void *hWndNewParent) { return 0; }

intptr_t SendMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }

int ShowWindow(void *hWnd, int nCmdShow) { return 1; }

int SetLayeredWindowAttributes(void *hWnd, int crKey, unsigned char alpha, int flags) { return 1; }

int SystemParametersInfo(int action, int param, void *pvParam, int winIni) { return 1; }
