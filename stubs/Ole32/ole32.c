/* Stand-in for the Windows COM runtime's CoCreateInstance (ole32.dll), which Mono calls when the OPC
   adapter creates the OPC server list or an OPC server from its class id. Linux has no COM, so no
   class is registered; but Mono 6.8 ends the whole process when that activation fails, so the
   stand-in hands out a bare object that offers IUnknown alone: the adapter's cast to the server's
   interface gives null, and it goes on as with a class that is not there. Mono finds the library
   through LD_LIBRARY_PATH (the folder of the program that holds it), as .ci/run and the README set it. */
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned int data1; unsigned short data2, data3; unsigned char data4[8]; } GUID;

static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

#define S_OK 0
#define E_NOINTERFACE ((int)0x80004002)

typedef struct BareObject { void **vtable; } BareObject;

static int QueryInterface(BareObject *self, const GUID *iid, void **result)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) == 0)
    {
        *result = self;
        return S_OK;
    }
    *result = 0;
    return E_NOINTERFACE;
}

/* The objects are not counted and never freed: Mono releases a wrapper's object more often than it
   adds references to it. */
static unsigned int AddRef(BareObject *self) { (void)self; return 1; }

static unsigned int Release(BareObject *self) { (void)self; return 1; }

static void *bareObjectVtable[] = { (void *)QueryInterface, (void *)AddRef, (void *)Release };

/* Each activation makes an object of its own: Mono keeps one wrapper per object. */
int CoCreateInstance(const GUID *clsid, void *outer, unsigned int context, const GUID *iid, void **result)
{
    BareObject *object = malloc(sizeof(BareObject));
    (void)clsid; (void)outer; (void)context;
    object->vtable = bareObjectVtable;
    return QueryInterface(object, iid, result);
}
