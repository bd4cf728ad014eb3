/* Stand-in for Windows' wininet.dll, loaded by .NET on Linux as libwininet.so.
 * InternetGetConnectedState is true where a network interface other than loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>
#include <stdint.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
    struct ifaddrs *list, *item;
    int connected = 0;
    if (getifaddrs(&list) == 0) {
        for (item = list; item != NULL && !connected; item = item->ifa_next)
            connected = (item->ifa_flags & IFF_UP) && (item->ifa_flags & IFF_RUNNING) &&
                        !(item->ifa_flags & IFF_LOOPBACK);
        freeifaddrs(list);
    }
    *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
