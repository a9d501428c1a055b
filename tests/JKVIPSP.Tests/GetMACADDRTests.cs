using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

namespace JKVIPSP.Tests
{
    public class GetMACADDRTests
    {
        [Fact]
        public void GetNetworkAdpaterID_gives_the_MAC_of_an_interface_that_is_up_with_IPv4()
        {
            string macaddr = GetMACADDR.GetNetworkAdpaterID();
            // BitConverter gives uppercase hex joined by dashes, e.g. 0A-1B; swapping to colons
            // gives 0A:1B, the form GetNetworkAdpaterID must return.
            Assert.Contains(NetworkInterface.GetAllNetworkInterfaces(), adapter =>
                BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes()).Replace('-', ':') == macaddr
                && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && adapter.OperationalStatus == OperationalStatus.Up
                && adapter.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
        }
    }
}
