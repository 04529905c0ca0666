/*
 * libuser32.so: stand-in for Windows' user32.dll (SendMessage, PostMessage) under Mono on Linux.
 *
 * ArrangePad keeps its DllImport("user32.dll"); Mono loads this library in its place. It has no
 * window system of its own: each call is handed, through Mono's embedding API, to the managed part
 * User32Stub.dll (stubs/user32/User32Stub.cs, built beside this library), which delivers the message
 * to the window's WndProc through Mono's WinForms message queue (PostMessage) or at once (SendMessage),
 * and does on Mono's RichTextBox what Windows' rich edit control does with the EM_ messages ArrangePad
 * sends. Built with `gcc -shared -fPIC $(pkg-config --cflags mono-2)`: no link flags, since the mono
 * executable exports the embedding API.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;
static MonoDomain *s_domain;
static MonoMethod *s_send, *s_post;

/* User32Stub.dll beside this library, loaded into the caller's application domain. */
static int load_managed_part(MonoDomain *domain)
{
    Dl_info info;
    char path[4096];
    if (!dladdr((void *)load_managed_part, &info) || strlen(info.dli_fname) > sizeof path - 32) return 0;
    strcpy(path, info.dli_fname);
    char *slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "User32Stub.dll");

    MonoAssembly *assembly = mono_domain_assembly_open(domain, path);
    if (!assembly) { fprintf(stderr, "libuser32: cannot load %s\n", path); return 0; }
    MonoImage *image = mono_assembly_get_image(assembly);
    MonoMethodDesc *send = mono_method_desc_new("User32Stub.User32:SendMessage(intptr,uint,intptr,intptr)", 1);
    MonoMethodDesc *post = mono_method_desc_new("User32Stub.User32:PostMessage(intptr,uint,intptr,intptr)", 1);
    s_send = mono_method_desc_search_in_image(send, image);
    s_post = mono_method_desc_search_in_image(post, image);
    mono_method_desc_free(send);
    mono_method_desc_free(post);
    s_domain = domain;
    return s_send && s_post;
}

static intptr_t invoke(int fPost, void *hWnd, unsigned int uMsg, intptr_t wParam, intptr_t lParam)
{
    MonoDomain *domain = mono_domain_get();
    if (!domain) domain = mono_get_root_domain();
    mono_thread_attach(domain);

    pthread_mutex_lock(&s_lock);
    int fLoaded = (s_domain == domain) || load_managed_part(domain);
    MonoMethod *method = fPost ? s_post : s_send;
    pthread_mutex_unlock(&s_lock);
    if (!fLoaded) return 0;

    void *args[4] = { &hWnd, &uMsg, &wParam, &lParam };
    MonoObject *exc = NULL;
    MonoObject *result = mono_runtime_invoke(method, NULL, args, &exc);
    if (exc || !result) return 0;
    return fPost ? *(MonoBoolean *)mono_object_unbox(result) : *(intptr_t *)mono_object_unbox(result);
}

intptr_t SendMessage(void *hWnd, unsigned int uMsg, intptr_t wParam, intptr_t lParam)
{
    return invoke(0, hWnd, uMsg, wParam, lParam);
}

int PostMessage(void *hWnd, unsigned int uMsg, intptr_t wParam, intptr_t lParam)
{
    return (int)invoke(1, hWnd, uMsg, wParam, lParam);
}
