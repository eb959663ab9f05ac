/*
 * Gathers what a remote install needs to know about hosts. It resolves names and addresses through
 * DNS and reads each host's registry for the two products, their versions and paths, the system
 * language and the installed .NET Framework versions. It can also put the install user in a host's
 * Administrators group. RemoteRegistryKeyExist builds a RemoteHost through the private registry
 * helpers, then compares the versions it finds with the two static version strings of this machine
 * to set the upgrade flags. Each public method except RemoteRegistryKeyExist catches its own
 * exceptions and reports them through an error message or the log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// What one host has of one product, as its registry shows.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// This is read from the host's Version registry value and stays null when the product key
        /// is missing. IsOlder treats null as no upgrade needed.
        /// </summary>
        public string RemoteVersion { get; set; }
        public string InstalledPath { get; set; }
        public string Culture_Info { get; set; }
        /// <summary>
        /// True when the product's key is missing or when the host's registry could not be opened
        /// at all.
        /// </summary>
        public bool InstallationNeeded { get; set; }
        public bool UpgradedNeeded { get; set; }
        public bool NetFramework4_0 { get; set; }
        public bool NetFramework3_5 { get; set; }
        public LocalProductBase LocalProductBase { get; set; }
        public AgentInstallStatus AgentInstallStatus { get; set; }
    }

    /// <summary>
    /// A host the remote install works on and what it has installed.
    /// </summary>
    public class RemoteHost
    {
        public string HostName { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public bool IsClusterHost { get; set; }
        public bool IsIpAddress { get; set; }
        public string ErrorMessage { get; set; }
        public ProductInfo SMHVProductInfo { get; set; }
        public ProductInfo SDWProductInfo { get; set; }
    }

    /// <summary>
    /// The user the remote install runs as and the licence keys it passes on.
    /// </summary>
    public class Credentails
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string DomainUserName { get; set; }
        public string SMHVLicenseKey { get; set; }
        public string SDWLicenseKey { get; set; }
    }

    /// <summary>
    /// A host name or address as DNS resolves it. ErrorMessage is empty when it resolved.
    /// </summary>
    public class HostDiscovery
    {
        public string DNSHostName { get; set; }
        public string HostIP { get; set; }
        public string FQDN { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// One row of the remote install summary.
    /// </summary>
    public class ClusterViewData
    {
        public string HostName { get; set; }
        public string SMHVInstallPath { get; set; }
        public string SMHVVersion { get; set; }
        public string SMHVUpgrade { get; set; }
        public string SDWInstallPath { get; set; }
        public string SDWVersion { get; set; }
        public string SDWUpgrade { get; set; }
        public InstalledProduct InstalledProduct { get; set; }
    }

    /// <summary>
    /// The host a registry query goes to; without a user the query runs as the caller.
    /// </summary>
    public class RemoteTaskInput
    {
        public string HostName { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string Domain { get; private set; }

        public RemoteTaskInput(string hostName)
        {
            HostName = hostName;
        }

        public RemoteTaskInput(string hostName, string userName, string password, string domain)
        {
            HostName = hostName;
            UserName = userName;
            Password = password;
            Domain = domain;
        }
    }

    public static class RemoteHostMgmtHelper
    {
        /// <summary>
        /// Version of this console, which a remote install brings the hosts to.
        /// </summary>
        public static string SMHVversion = typeof(RemoteHostMgmtHelper).Assembly.GetName().Version.ToString();

        /// <summary>
        /// Version of the storage service on this machine, empty where it is not installed.
        /// </summary>
        public static string SDWversion = ReadVersion(Registry.LocalMachine, RegistryConstants.REG_KEY_SWSVC_SERVICE);

        /// <summary>
        /// Reports the bitness of the operating system, not of the running process, so a 32-bit
        /// process on 64-bit Windows gets true.
        /// </summary>
        public static bool DetectX64Procesor()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// DNSHostName starts as the given name and FQDN as empty, so a failed lookup still returns
        /// the input. HostIP stays null then, and only ErrorMessage shows the failure.
        /// </summary>
        public static HostDiscovery GetHostName(string hostName)
        {
            HostDiscovery discovery = new HostDiscovery { DNSHostName = hostName, FQDN = string.Empty };
            try
            {
                Fill(discovery, Dns.GetHostEntry(hostName));
            }
            catch (Exception ex)
            {
                discovery.ErrorMessage = ex.Message;
            }
            return discovery;
        }

        /// <summary>
        /// Resolves a host name; on failure returns an empty string and sets the message and the
        /// socket error.
        /// </summary>
        public static string GetHostName(string hostName, ref string errorMessage, ref SocketError socketError)
        {
            try
            {
                // Keeps only the first label of the resolved name: a resolved a.b.c returns a. The
                // ref arguments are left untouched on success.
                return Dns.GetHostEntry(hostName).HostName.Split('.')[0];
            }
            catch (SocketException ex)
            {
                // Only a SocketException carries a socket error code. Other failures set the
                // message alone and leave socketError as the caller passed it.
                errorMessage = ex.Message;
                socketError = ex.SocketErrorCode;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return string.Empty;
        }

        public static HostDiscovery GetHostNamebyIP(string ipAddress, Credentails credentails)
        {
            HostDiscovery discovery = new HostDiscovery { DNSHostName = ipAddress, HostIP = ipAddress, FQDN = string.Empty };
            try
            {
                // IPAddress.Parse throws on text that is not an address, which lands in the catch
                // with HostIP still holding the input.
                Fill(discovery, Dns.GetHostEntry(IPAddress.Parse(ipAddress)));
                // Overwrites the address Fill chose with the one asked about. A host with several
                // addresses therefore reports the given one, even an IPv6 one.
                discovery.HostIP = ipAddress;
            }
            catch (Exception ex)
            {
                discovery.ErrorMessage = ex.Message;
            }
            return discovery;
        }

        private static void Fill(HostDiscovery discovery, IPHostEntry entry)
        {
            // Splits at the first dot: a.b.c gives host name a and FQDN b.c. A name with no dot,
            // or one starting with a dot (index 0), is kept whole with an empty FQDN.
            int dot = entry.HostName.IndexOf('.');
            discovery.DNSHostName = dot > 0 ? entry.HostName.Substring(0, dot) : entry.HostName;
            discovery.FQDN = dot > 0 ? entry.HostName.Substring(dot + 1) : string.Empty;
            // Takes the first IPv4 address, so a host that resolves only to IPv6 addresses gets an
            // empty HostIP.
            IPAddress address = entry.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            discovery.HostIP = address != null ? address.ToString() : string.Empty;
        }

        /// <summary>
        /// Reads from the host's registry which products it has (a Task body: the argument is a
        /// RemoteTaskInput). A host whose registry cannot be read comes back with ErrorMessage set
        /// and both products counted as not installed.
        /// </summary>
        public static RemoteHost RemoteRegistryKeyExist(object input)
        {
            // An argument that is not a RemoteTaskInput throws InvalidCastException here, outside
            // any try.
            RemoteTaskInput task = (RemoteTaskInput)input;
            RemoteHost host = new RemoteHost { HostName = task.HostName };
            // Case-insensitive match with this machine's name. The local host reads its registry
            // directly and skips the culture and .NET Framework reads below.
            bool local = string.Compare(task.HostName, Environment.MachineName, true) == 0;
            RegistryKey hklm = null;
            try
            {
                hklm = local ? Registry.LocalMachine : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, task.HostName);
            }
            catch (Exception ex)
            {
                host.ErrorMessage = ex.Message;
                LogUtility.WriteLog("RemoteRegistryKeyExist could not open the registry of " + task.HostName + ": " + ex.Message);
            }

            // The flag starts as true only when the registry could not be opened. ReadProduct
            // overwrites it as soon as it looks at a key.
            host.SMHVProductInfo = new ProductInfo { LocalProductBase = LocalProductBase.NONE, InstallationNeeded = hklm == null };
            if (hklm != null)
            {
                // The first key wins, and the second is tried only when the first is missing. A
                // missing first key leaves InstallationNeeded true until the second read sets it
                // again. With both missing, the base stays NONE.
                if (ReadProduct(hklm, RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_GALDALOR_SVR, host.SMHVProductInfo))
                {
                    host.SMHVProductInfo.LocalProductBase = LocalProductBase.Galdalor;
                }
                else if (ReadProduct(hklm, RegistryConstants.REG_KEY_SNAPMANAGER_HYPER_V_IBM_SVR, host.SMHVProductInfo))
                {
                    host.SMHVProductInfo.LocalProductBase = LocalProductBase.IBM;
                }
            }
            // This product takes its base from the first product's result, not from its own key.
            host.SDWProductInfo = new ProductInfo { LocalProductBase = host.SMHVProductInfo.LocalProductBase, InstallationNeeded = hklm == null };
            if (hklm != null)
            {
                ReadProduct(hklm, RegistryConstants.REG_KEY_SWSVC_SERVICE, host.SDWProductInfo);
            }

            // For a host whose registry did not open, ReadCulture gives the invariant culture's
            // name and ReadInstalled gives false, so these lines need no null check of their own.
            string culture = local ? CultureInfo.CurrentCulture.Name : ReadCulture(hklm);
            // The local host is taken to have both framework versions without reading its
            // registry.
            bool net40 = local || ReadInstalled(hklm, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
            bool net35 = local || ReadInstalled(hklm, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
            foreach (ProductInfo info in new ProductInfo[] { host.SMHVProductInfo, host.SDWProductInfo })
            {
                info.Culture_Info = culture;
                info.NetFramework4_0 = net40;
                info.NetFramework3_5 = net35;
            }
            // The flag is false whenever either version is missing or cannot be parsed (see
            // IsOlder).
            host.SMHVProductInfo.UpgradedNeeded = IsOlder(host.SMHVProductInfo.RemoteVersion, SMHVversion);
            host.SDWProductInfo.UpgradedNeeded = IsOlder(host.SDWProductInfo.RemoteVersion, SDWversion);
            // A host with no version for the first product counts as having no agent at all, even
            // if its key was found but held no Version value.
            if (string.IsNullOrEmpty(host.SMHVProductInfo.RemoteVersion))
            {
                host.SMHVProductInfo.AgentInstallStatus = AgentInstallStatus.None;
            }
            else
            {
                // Match when the base found on the host equals Util.m_productBase, otherwise
                // MisMatch.
                host.SMHVProductInfo.AgentInstallStatus = host.SMHVProductInfo.LocalProductBase == Util.m_productBase ? AgentInstallStatus.Match : AgentInstallStatus.MisMatch;
            }
            return host;
        }

        /// <summary>
        /// Puts the install user in the Administrators group of the host, if it is not in it yet.
        /// </summary>
        public static void VerifyAndSetUserstoGroups(string hostName, string userName, string domain, Dictionary<string, string> hostCultures)
        {
            string user = string.IsNullOrEmpty(domain) ? userName : domain + "/" + userName;
            LogUtility.WriteLog("VerifyAndSetUserstoGroups host = " + hostName + " user = " + user);
            try
            {
                using (DirectoryEntry group = new DirectoryEntry("WinNT://" + hostName + "/Administrators,group"))
                {
                    string path = "WinNT://" + user;
                    // The account is added only when IsMember reports it absent, so a repeated run
                    // does not add it twice.
                    if (!(bool)group.Invoke("IsMember", new object[] { path }))
                    {
                        group.Invoke("Add", new object[] { path });
                    }
                }
            }
            catch (Exception ex)
            {
                // The install goes on; the installer reports whether the user may install.
                LogUtility.WriteLog("VerifyAndSetUserstoGroups could not check the Administrators group of " + hostName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the key read-only, fills version and path when the key exists and reports whether
        /// it did. InstallationNeeded is always overwritten, so the last call on an info decides
        /// it.
        /// </summary>
        private static bool ReadProduct(RegistryKey hklm, string keyName, ProductInfo info)
        {
            using (RegistryKey key = hklm.OpenSubKey(keyName))
            {
                info.InstallationNeeded = key == null;
                if (key == null)
                {
                    return false;
                }
                // Convert.ToString turns a missing value into an empty string rather than null.
                info.RemoteVersion = Convert.ToString(key.GetValue("Version"));
                info.InstalledPath = Convert.ToString(key.GetValue("InstallPath"));
                return true;
            }
        }

        private static string ReadVersion(RegistryKey hklm, string keyName)
        {
            using (RegistryKey key = hklm.OpenSubKey(keyName))
            {
                // Also runs during type initialization for this machine's own version. A missing
                // key gives an empty string, which IsOlder cannot parse.
                return key == null ? string.Empty : Convert.ToString(key.GetValue("Version"));
            }
        }

        private static bool ReadInstalled(RegistryKey hklm, string keyName)
        {
            if (hklm == null)
            {
                return false;
            }
            using (RegistryKey key = hklm.OpenSubKey(keyName))
            {
                // The framework counts as installed only when Install reads 1. A missing key, or a
                // missing value (which defaults to 0), gives false.
                return key != null && Convert.ToInt32(key.GetValue("Install", 0)) == 1;
            }
        }

        private static string ReadCulture(RegistryKey hklm)
        {
            if (hklm != null)
            {
                using (RegistryKey key = hklm.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Nls\Language"))
                {
                    string lcid = key == null ? null : Convert.ToString(key.GetValue("Default"));
                    if (!string.IsNullOrEmpty(lcid))
                    {
                        // The Default value is read as hexadecimal text, so 0409 parses to 1033,
                        // which CultureInfo turns into a culture name.
                        return new CultureInfo(Convert.ToInt32(lcid, 16)).Name;
                    }
                }
            }
            // Returned when the registry did not open or holds no language value.
            return CultureInfo.InvariantCulture.Name;
        }

        private static bool IsOlder(string installed, string current)
        {
            Version a, b;
            return Version.TryParse(installed, out a) && Version.TryParse(current, out b) && a < b;
        }
    }
}
