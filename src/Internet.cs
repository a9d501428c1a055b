/*
 * Offers two connectivity checks: one calls the WinINet connection-state API, and the other sends
 * an ICMP ping to a given host and reports any failure as false rather than throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Text;

namespace JKVIPSP
{
    public class Internet
    {
        //IsConnectInternet
        [DllImport("wininet")]
        private extern static bool InternetGetConnectedState(int Description, int ReservedValue);
        /// <summary>
        /// 判断网络是否连接(有时不太准)
        /// </summary>
        public static bool IsConnectInternet()
        {
            // The flags argument is passed as zero, so no connection details come back to the
            // caller. Only the boolean result is used.
            return InternetGetConnectedState(0, 0);
        }

        /// <summary>
        /// ping ip、域名
        /// </summary>
        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                Ping objPingSender = new Ping();
                PingOptions objPinOptions = new PingOptions();
                objPinOptions.DontFragment = true;
                string data = "";  // 判断数据
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                // The timeout is in milliseconds, so a host that answers slower than 120 ms counts
                // as unreachable.
                int intTimeout = 120;   // 判断超时时长
                PingReply objPinReply = objPingSender.Send(strIpOrDName, intTimeout, buffer, objPinOptions);
                string strInfo = objPinReply.Status.ToString();
                // Any status other than Success, such as TimedOut, yields false. An exception from
                // Send, for example for a name that cannot be resolved, also yields false.
                if (strInfo == "Success")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
