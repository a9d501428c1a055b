using System.Linq;
using System.Net.NetworkInformation;
using Xunit;

namespace JKVIPSP.Tests
{
    public class InternetTests
    {
        [Fact]
        public void PingIpOrDomainName_reaches_loopback()
        {
            Assert.True(Internet.PingIpOrDomainName("127.0.0.1"));
        }

        [Fact]
        public void IsConnectInternet_agrees_with_the_machine_s_interfaces()
        {
            // Loopback is excluded, so a machine whose only live interface is loopback must report
            // no connection.
            bool up = NetworkInterface.GetAllNetworkInterfaces().Any(adapter =>
                adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && adapter.OperationalStatus == OperationalStatus.Up);
            Assert.Equal(up, Internet.IsConnectInternet());
        }
    }
}
