/* Stand-in for the Sync Service Library (SllDll.dll) that the 9400 firmware download (part 160)
   loads: the functions it calls, as its delegates declare them. The library talks to a 9400
   through the diagnosis adapter; adapters and devices are hardware and are not rebuilt: no device
   is attached to this machine, so none is listed, connecting fails and every call on the target
   reports an error (1). */
#include <stdint.h>
#include <string.h>

#define SLL_OK 0u
#define SLL_ERROR 1u
#define SLL_DISCONNECTED 3u

static void copyText(const char *text, uint32_t length, char *buffer)
{
    if (buffer == NULL || length == 0)
        return;
    strncpy(buffer, text, length - 1);
    buffer[length - 1] = 0;
}

uint32_t SLL_GetDllVersion(uint32_t *major, uint32_t *minor, uint32_t *revision, uint32_t *build, uint32_t length, char *description)
{
    *major = *minor = *revision = *build = 0;
    copyText("Sync Service Library stand-in (no device attached)", length, description);
    return SLL_OK;
}

uint32_t SLL_GetDeviceCount(void) { return 0; }

uint32_t SLL_GetDeviceName(uint32_t index, uint32_t length, char *name)
{
    (void)index;
    copyText("", length, name);
    return 0;
}

uint32_t SLL_Connected(void) { return SLL_DISCONNECTED; }

uint32_t SLL_ConnectTo(const char *deviceName)
{
    (void)deviceName;
    return SLL_ERROR;
}

uint32_t SLL_GetLastErrorMsg(uint32_t length, char *message)
{
    copyText("No device attached.", length, message);
    return SLL_OK;
}

uint32_t SLL_Disconnect(void) { return SLL_OK; }

uint32_t SLL_GetSllVersion(uint32_t *major, uint32_t *minor, uint32_t *revision, uint32_t *build)
{
    (void)major; (void)minor; (void)revision; (void)build;
    return SLL_ERROR;
}

uint32_t SLL_GetHwPlatform(uint32_t *platform, uint32_t length, char *description)
{
    (void)platform;
    copyText("", length, description);
    return SLL_ERROR;
}

uint32_t SLL_ReadIdTag(uint8_t *idTag, uint32_t size, uint32_t offset)
{
    (void)idTag; (void)size; (void)offset;
    return SLL_ERROR;
}

uint32_t SLL_RestartInFlash(void) { return SLL_ERROR; }

uint32_t SLL_ProgFlashEx(const char *fileName, void *beforeProg, void *progProgress)
{
    (void)fileName; (void)beforeProg; (void)progProgress;
    return SLL_ERROR;
}
