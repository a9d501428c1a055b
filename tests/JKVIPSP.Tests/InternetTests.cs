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
    }
}
