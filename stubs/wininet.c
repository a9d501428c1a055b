/* Stand-in for wininet, which only Windows has: InternetGetConnectedState for Mono's
   DllImport("wininet"), 1 when a non-loopback network interface of this machine is up, else 0. */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *ifa, *a;
    int connected = 0;

    if (getifaddrs(&ifa) != 0)
    {
        return 0;
    }
    for (a = ifa; a; a = a->ifa_next)
    {
        if ((a->ifa_flags & IFF_UP) && !(a->ifa_flags & IFF_LOOPBACK))
        {
            connected = 1;
        }
    }
    freeifaddrs(ifa);
    return connected;
}
