/*
 * Stand-in for the native KeyboardHook.dll, a Windows low-level keyboard hook that this machine
 * does not have. It keeps the hook handle and the hot key registrations that KeyboardHook.cs
 * makes, with the same four functions and signatures (a BOOL is an int), but it sends no
 * WM_KEYBOARDHOOK messages, since no key press reaches it here.
 * Built with gcc into libKeyboardHook.so, which Mono's DllImport("KeyboardHook.dll") loads.
 */
#include <stdlib.h>

typedef struct {
    void *hwnd;
    int values[11]; /* id, intervalTime, longPressTime, processingMethod, waitProcessingMethod, key1..key5, isLocal */
} Registration;

static Registration *registrations;
static int count;
static long lastHook;
static long installedHook;

void *SetKeyboardHook(void)
{
    installedHook = ++lastHook;
    return (void *)installedHook;
}

int UnKeyboardHook(void *hHook)
{
    if (hHook == 0 || (long)hHook != installedHook)
        return 0;
    installedHook = 0;
    return 1;
}

static Registration make(void *hwnd, int id, int intervalTime, int longPressTime, int processingMethod,
                         int waitProcessingMethod, int key1, int key2, int key3, int key4, int key5, int isLocal)
{
    Registration r = { hwnd, { id, intervalTime, longPressTime, processingMethod, waitProcessingMethod,
                               key1, key2, key3, key4, key5, isLocal != 0 } };
    return r;
}

static int find(Registration r)
{
    for (int i = 0; i < count; i++) {
        int same = registrations[i].hwnd == r.hwnd;
        for (int j = 0; same && j < 11; j++)
            same = registrations[i].values[j] == r.values[j];
        if (same)
            return i;
    }
    return -1;
}

/* Every registration is kept, an equal one again too; a cancellation removes one of them. */
int HotKeyRegistration(void *hwnd, int id, int intervalTime, int longPressTime, int processingMethod,
                       int waitProcessingMethod, int key1, int key2, int key3, int key4, int key5, int isLocal)
{
    Registration r = make(hwnd, id, intervalTime, longPressTime, processingMethod, waitProcessingMethod,
                          key1, key2, key3, key4, key5, isLocal);
    Registration *grown = realloc(registrations, (count + 1) * sizeof(Registration));
    if (grown == 0)
        return 0;
    registrations = grown;
    registrations[count++] = r;
    return 1;
}

int HotKeyCancellation(void *hwnd, int id, int intervalTime, int longPressTime, int processingMethod,
                       int waitProcessingMethod, int key1, int key2, int key3, int key4, int key5, int isLocal)
{
    Registration r = make(hwnd, id, intervalTime, longPressTime, processingMethod, waitProcessingMethod,
                          key1, key2, key3, key4, key5, isLocal);
    int i = find(r);
    if (i < 0)
        return 0;
    registrations[i] = registrations[--count];
    return 1;
}
