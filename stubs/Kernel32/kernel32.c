/* Stand-in for the loader calls of kernel32.dll (LoadLibrary, GetProcAddress, FreeLibrary) with which
   160's motor commissioning loads its calculation library; Mono has none. They hand on to the
   system's dynamic loader. */
#include <dlfcn.h>
#include <stddef.h>

void *LoadLibraryA(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *procedureName)
{
    return module == NULL ? NULL : dlsym(module, procedureName);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
