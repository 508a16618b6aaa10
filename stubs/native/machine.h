/* Stand-in for Windows: reads the stand-in machine's adapters from machine.txt, which lies beside
 * the library that includes this file (see stubs/machine.txt for its format). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

#define MAX_ADAPTERS 16

struct adapter {
    char guid[64];
    unsigned char mac[6];
    char friendly_name[256];
};

static int read_adapters(struct adapter *out, int max)
{
    Dl_info info;
    char path[4096], line[1024];
    int n = 0;
    if (!dladdr((void *)read_adapters, &info) || strlen(info.dli_fname) > sizeof(path) - 16)
        return 0;
    strcpy(path, info.dli_fname);
    char *slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, "machine.txt");
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    while (n < max && fgets(line, sizeof(line), f)) {
        unsigned int m[6];
        int name_at = 0;
        struct adapter *a = &out[n];
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || line[0] == 0)
            continue;
        if (sscanf(line, "%63s %x:%x:%x:%x:%x:%x %*s %*s %*s %*s %n", a->guid,
                   &m[0], &m[1], &m[2], &m[3], &m[4], &m[5], &name_at) < 7 || name_at == 0)
            continue;
        for (int i = 0; i < 6; i++)
            a->mac[i] = (unsigned char)m[i];
        snprintf(a->friendly_name, sizeof(a->friendly_name), "%s", line + name_at);
        n++;
    }
    fclose(f);
    return n;
}
