/*
 * Resolves host names through DNS and checks whether a string is a literal IP address. GetIP takes
 * the first resolved address of any family, while GetHostIpV4 takes the first IPv4 one.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Linq;

namespace SnapMgrHelper
{
    public static class IPHelper
    {
        public static string GetIP(string host)
        {
            // Resolution errors from Dns.GetHostEntry propagate to the caller here; only an empty
            // address list gives an empty string.
            IPHostEntry hostEntry = Dns.GetHostEntry(host);
            if (hostEntry.AddressList.Count() > 0)
                return hostEntry.AddressList[0].ToString();
            else
                // not supposed to come here
                return string.Empty;
        }

        public static string GetHostIpV4(string hostname)
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostname);
                foreach (IPAddress ip in hostEntry.AddressList)
                {
                    // Compares enum names as text; AddressFamily.InterNetwork and
                    // ProtocolFamily.InterNetwork share a name, so IPv6 entries are skipped.
                    if (ip.AddressFamily.ToString() == ProtocolFamily.InterNetwork.ToString())
                    {
                        return ip.ToString();
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("HostName could not be resolved in the network, try with host IP address or Check your DNS");
            }
            // Reached when the host resolves but has no IPv4 address.
            return null;
        }

        public static bool IsIpAddress(string IpAddress)
        {
            bool retVal = false;
            string sampleIpAddress = IpAddress.Trim();
            try
            {
                IPAddress inAddress = null;
                retVal = IPAddress.TryParse(sampleIpAddress, out inAddress);
                if (retVal)
                {
                    String inAddressString = inAddress.ToString();
                    inAddressString = inAddressString.Trim();
                    if (!inAddressString.Equals(sampleIpAddress, StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = false;
                    }
                }
            }
            catch (System.FormatException)
            {
                retVal = false;
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
    }
}
