/*
 * Stand-in for the Windows user32 library, built into libuser32.so so that Mono finds it for
 * "user32.dll". It exports only the calls that run here and hands each one to the EA stand-in
 * (stubs/EA/User32.cs), which answers from its own windows.
 */
#include <stdint.h>

typedef int (*enum_proc)(void *window, intptr_t param);

static int (*enum_child_windows)(void *parent, enum_proc proc, intptr_t param);
static intptr_t (*get_class_name)(void *window, char *name, int capacity);
static intptr_t (*send_message)(void *window, uint32_t message, intptr_t wparam, intptr_t lparam);
static int (*get_window_rect)(void *window, int32_t *rect);
static int (*get_scroll_info)(void *window, int bar, void *info);

/* Called by the EA stand-in with the functions that answer the calls below. */
void user32_connect(void *enum_children, void *class_name, void *message, void *rect, void *scroll)
{
    enum_child_windows = enum_children;
    get_class_name = class_name;
    send_message = message;
    get_window_rect = rect;
    get_scroll_info = scroll;
}

int EnumChildWindows(void *parent, enum_proc proc, intptr_t param)
{
    return enum_child_windows ? enum_child_windows(parent, proc, param) : 0;
}

intptr_t GetClassName(void *window, char *name, int capacity)
{
    return get_class_name ? get_class_name(window, name, capacity) : 0;
}

intptr_t SendMessage(void *window, uint32_t message, intptr_t wparam, intptr_t lparam)
{
    return send_message ? send_message(window, message, wparam, lparam) : 0;
}

int GetWindowRect(void *window, int32_t *rect)
{
    return get_window_rect ? get_window_rect(window, rect) : 0;
}

int GetScrollInfo(void *window, int bar, void *info)
{
    return get_scroll_info ? get_scroll_info(window, bar, info) : 0;
}
