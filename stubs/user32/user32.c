/*
 * Stand-in for the keyboard hook functions of Windows' user32.dll (SetWindowsHookEx with
 * WH_KEYBOARD_LL, CallNextHookEx, UnhookWindowsHookEx), for a machine with an X server and
 * no Windows desktop. Mono loads it as libuser32.so from the folder of the exe.
 * A thread polls the X server's key map and, from a new thread for each key change, calls the
 * hook procedure with WM_KEYDOWN or WM_KEYUP and the key's Windows virtual-key code; other keys
 * than Print, Control, digits and letters are skipped.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/XKBlib.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define WM_KEYDOWN 0x100
#define WM_KEYUP 0x101

typedef struct {
  uint32_t vkCode, scanCode, flags, time;
  uintptr_t dwExtraInfo;
} KBDLLHOOKSTRUCT;

typedef intptr_t (*HOOKPROC)(int code, uintptr_t wParam, intptr_t lParam);

static HOOKPROC hook_proc;
static volatile int running;
static pthread_t poller;

static uint32_t virtual_key(KeySym sym) {
  if (sym == XK_Print) return 0x2C;
  if (sym == XK_Control_L) return 0xA2;
  if (sym == XK_Control_R) return 0xA3;
  if (sym >= XK_0 && sym <= XK_9) return 0x30 + (sym - XK_0);
  if (sym >= XK_a && sym <= XK_z) return 0x41 + (sym - XK_a);
  return 0;
}

typedef struct {
  uintptr_t message;
  KBDLLHOOKSTRUCT data;
} KEYEVENT;

static void *call_hook(void *event) {
  hook_proc(0, ((KEYEVENT *)event)->message, (intptr_t)&((KEYEVENT *)event)->data);
  return NULL;
}

static void *poll_keys(void *unused) {
  Display *display = XOpenDisplay(NULL);
  char before[32] = {0}, now[32];
  if (!display) return NULL;
  while (running) {
    XQueryKeymap(display, now);
    for (int code = 8; code < 256; code++) {
      int was = (before[code / 8] >> (code % 8)) & 1, is = (now[code / 8] >> (code % 8)) & 1;
      KEYEVENT event = {is ? WM_KEYDOWN : WM_KEYUP};
      pthread_t caller;
      if (was == is) continue;
      event.data.vkCode = virtual_key(XkbKeycodeToKeysym(display, code, 0, 0));
      event.data.scanCode = code;
      /* Mono waits at exit for each thread that has run managed code, and Windows calls the
         hook procedure on the program's own thread, so each call gets a thread that ends */
      if (event.data.vkCode && !pthread_create(&caller, NULL, call_hook, &event))
        pthread_join(caller, NULL);
    }
    memcpy(before, now, sizeof now);
    usleep(10000);
  }
  XCloseDisplay(display);
  return NULL;
}

intptr_t SetWindowsHookEx(int idHook, HOOKPROC proc, void *module, unsigned threadId) {
  if (running) return 0;
  hook_proc = proc;
  running = 1;
  if (pthread_create(&poller, NULL, poll_keys, NULL)) return running = 0;
  return 1;
}

intptr_t CallNextHookEx(intptr_t hook, int code, uintptr_t wParam, intptr_t lParam) {
  return 0;
}

int UnhookWindowsHookEx(intptr_t hook) {
  if (!running) return 0;
  running = 0;
  pthread_join(poller, NULL);
  return 1;
}
