/* Stand-in for the Windows kernel32.dll loader functions LoadLibrary (LoadLibraryA), GetProcAddress
   and FreeLibrary, which part 160 calls to load native libraries from their files: the 9400 firmware
   download the Sync Service Library, the motor commissioning its calculation libraries. Built as
   libkernel32.so, where Mono's DllImport("kernel32") finds it, it hands on to dlopen, dlsym and
   dlclose. */
#include <dlfcn.h>
#include <stddef.h>

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *LoadLibraryA(const char *fileName)
{
    return LoadLibrary(fileName);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module == NULL ? NULL : dlsym(module, procName);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
