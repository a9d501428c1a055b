/*
 * Returns the MAC address of the first IP-enabled network adapter that WMI reports, or a fixed
 * fallback string if the query throws.
 */
using System;
using System.Management;

namespace JKVIPSP
{
    class GetMACADDR
    {
        public static string GetNetworkAdpaterID()
        {
            try
            {
                string netWorkCard = "";
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // The break stops at the first match, so at most one address is appended. Trim
                    // removes its trailing space, and no match yields an empty string.
                    if ((bool)mo["IPEnabled"])
                    {
                        netWorkCard = netWorkCard + mo["MacAddress"].ToString() + " ";
                        break;
                    }
                }

                moc = null;
                mc = null;

                return netWorkCard.Trim();
            }
            catch (Exception)
            {
                return "uMnIk";
            }
        }
    }
}
