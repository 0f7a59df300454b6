/* Stand-in for the Windows kernel32.dll loader functions LoadLibrary, GetProcAddress and
   FreeLibrary, which the 9400 firmware download (part 160) calls to load the Sync Service Library
   from its file: built as libkernel32.so, where Mono's DllImport("kernel32") finds it, it hands
   on to dlopen, dlsym and dlclose. */
#include <dlfcn.h>
#include <stddef.h>

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module == NULL ? NULL : dlsym(module, procName);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
