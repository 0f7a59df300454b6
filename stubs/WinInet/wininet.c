/* Stand-in for the Windows wininet.dll function InternetGetConnectedStateEx, which the package
   manager's tray and the implementations' tool list call to watch the internet connection: it
   reports a LAN connection when a network interface other than the loopback one is up (from
   /sys/class/net), and names it. */
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <stdint.h>

#define INTERNET_CONNECTION_LAN 2
#define INTERNET_CONNECTION_CONFIGURED 64

int InternetGetConnectedStateEx(int *flags, uint16_t *name, int nameLength, int reserved)
{
    DIR *net = opendir("/sys/class/net");
    struct dirent *entry;
    char path[512], state[32];
    int online = 0;
    (void)reserved;
    *flags = 0;
    if (name != NULL && nameLength > 0)
        name[0] = 0;
    if (net == NULL)
        return 0;
    while (!online && (entry = readdir(net)) != NULL) {
        FILE *file;
        if (entry->d_name[0] == '.' || strcmp(entry->d_name, "lo") == 0)
            continue;
        snprintf(path, sizeof path, "/sys/class/net/%s/operstate", entry->d_name);
        file = fopen(path, "r");
        if (file == NULL)
            continue;
        if (fgets(state, sizeof state, file) != NULL && strncmp(state, "up", 2) == 0) {
            int i;
            online = 1;
            *flags = INTERNET_CONNECTION_LAN | INTERNET_CONNECTION_CONFIGURED;
            for (i = 0; name != NULL && i < nameLength - 1 && entry->d_name[i] != 0; i++)
                name[i] = (uint16_t)entry->d_name[i];
            if (name != NULL && nameLength > 0)
                name[i] = 0;
        }
        fclose(file);
    }
    closedir(net);
    return online;
}
