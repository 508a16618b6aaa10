/* Stand-in for WinINet (wininet.dll): the stand-in machine is connected when it has an adapter. */
#include "machine.h"

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct adapter list[MAX_ADAPTERS];
    int connected = read_adapters(list, MAX_ADAPTERS) > 0;
    *description = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
