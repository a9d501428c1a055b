// Stand-in for WMI (System.Management), which Mono does not implement: only what GetMACADDR calls.
// It answers Win32_NetworkAdapterConfiguration from this machine's network interfaces.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementClass
    {
        /// <summary>
        /// The path is ignored here; real WMI returns only instances of the class the path names.
        /// </summary>
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection moc = new ManagementObjectCollection();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    ManagementObject mo = new ManagementObject();
                    mo["IPEnabled"] = adapter.OperationalStatus == OperationalStatus.Up
                        && adapter.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                    mo["MacAddress"] = string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                    moc.Add(mo);
                }
            }
            return moc;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject : Dictionary<string, object>
    {
    }
}
