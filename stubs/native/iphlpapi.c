/* Stand-in for IP Helper (Iphlpapi.dll): GetAdaptersAddresses lists the stand-in machine's
 * adapters as IP_ADAPTER_ADDRESSES nodes in the Windows field order. AdapterName and FriendlyName
 * are UTF-8 strings kept in the same buffer. */
#include "machine.h"
#include <stdint.h>

#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_NO_DATA 232

typedef struct ip_adapter_addresses {
    uint32_t Length;
    uint32_t IfIndex;
    struct ip_adapter_addresses *Next;
    char *AdapterName;
    void *FirstUnicastAddress;
    void *FirstAnycastAddress;
    void *FirstMulticastAddress;
    void *FirstDnsServerAddress;
    char *DnsSuffix;
    char *Description;
    char *FriendlyName;
    unsigned char PhysicalAddress[8];
    uint32_t PhysicalAddressLength;
} IP_ADAPTER_ADDRESSES;

uint32_t GetAdaptersAddresses(uint32_t family, uint32_t flags, void *reserved,
                              IP_ADAPTER_ADDRESSES *addresses, uint32_t *size)
{
    struct adapter list[MAX_ADAPTERS];
    int n = read_adapters(list, MAX_ADAPTERS);
    size_t needed = 0;
    if (n == 0)
        return ERROR_NO_DATA;
    for (int i = 0; i < n; i++)
        needed += sizeof(IP_ADAPTER_ADDRESSES) + strlen(list[i].guid) + strlen(list[i].friendly_name) + 3;
    if (addresses == NULL || *size < needed) {
        *size = (uint32_t)needed;
        return ERROR_BUFFER_OVERFLOW;
    }
    memset(addresses, 0, needed);
    char *text = (char *)(addresses + n);
    for (int i = 0; i < n; i++) {
        IP_ADAPTER_ADDRESSES *a = &addresses[i];
        a->Length = sizeof(IP_ADAPTER_ADDRESSES);
        a->IfIndex = i + 1;
        a->Next = i + 1 < n ? &addresses[i + 1] : NULL;
        a->AdapterName = strcpy(text, list[i].guid);
        text += strlen(text) + 1;
        a->FriendlyName = a->Description = strcpy(text, list[i].friendly_name);
        text += strlen(text) + 1;
        a->DnsSuffix = text++;
        memcpy(a->PhysicalAddress, list[i].mac, 6);
        a->PhysicalAddressLength = 6;
    }
    return 0;
}
