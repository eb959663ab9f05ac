namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Runtime.Serialization;

    ///<summary>
    /// Structure to encapsulate the individual webservice information
    ///</summary>
    [DataContract]
    public class SMWebServiceInfo
    {
        /// <summary>
        /// ServiceName for the current WebService
        /// </summary>
        [DataMember]
        public string ServiceName;
        /// <summary>
        /// Nodes
        /// </summary>
        [DataMember]
        public SMInterfaceInfo[] Interfaces;
    }

    /// <summary>
    /// One interface of a service; version parsing reads the addresses in URLForInterface.
    /// </summary>
    [DataContract]
    public class SMInterfaceInfo
    {
        /// <summary>
        /// Name of the interface
        /// </summary>
        [DataMember]
        public string InterfaceName;
        /// <summary>
        /// Version
        /// </summary>
        [DataMember]
        public SMVersionInfo Version;
        /// <summary>
        /// WebServiceAddresses
        /// </summary>
        [DataMember]
        public string[] URLForInterface;

        /// <summary>
        /// WSDL addresses
        /// </summary>
        [DataMember]
        public string[] URLForWSDL;
    }

    /// <summary>
    /// Each number field pairs with a Specified flag, so a zero value can be told apart from an
    /// absent one.
    /// </summary>
    [DataContract]
    public class SMVersionInfo
    {
        /// <summary>
        /// Variable to hold Major version
        /// </summary>
        [DataMember]
        public uint MajorVersion;
        /// <summary>
        /// Variable to indicate whether Major version is available or not
        /// </summary>
        [DataMember]
        public bool MajorVersionSpecified;
        /// <summary>
        /// Variable to hold Minor version
        /// </summary>
        [DataMember]
        public uint MinorVersion;
        /// <summary>
        /// Variable to indicate whether Minor version is available or not
        /// </summary>
        [DataMember]
        public bool MinorVersionSpecified;
        /// <summary>
        /// Variable to hold SubMinor version
        /// </summary>
        [DataMember]
        public uint SubMinorVersion;
        /// <summary>
        /// Variable to indicate whether SubMinor version is available or not
        /// </summary>
        [DataMember]
        public bool SubMinorVersionSpecified;
        /// <summary>
        /// Variable to hold BuildNumber
        /// </summary>
        [DataMember]
        public uint BuildNumber;
        /// <summary>
        /// Variable to indicate whether BuildNumber is available or not
        /// </summary>
        [DataMember]
        public bool BuildNumberSpecified;
        /// <summary>
        /// Variable to hold Build Name
        /// </summary>
        [DataMember]
        public string BuildName;
    }

    /// <summary>
    /// Server reply holding its own version and every service it advertises;
    /// WebServiceVersionProvider reads from it.
    /// </summary>
    [DataContract]
    public class GetWebServicesInfoResponse
    {
        [DataMember]
        public SMVersionInfo SnapDriveVersion;
        [DataMember]
        public SMWebServiceInfo[] WebServicesInfo;
    }

    /// <summary>
    /// This class provides webservice version information so that the client
    /// can determine which Webservice version to use to talk to server.
    /// </summary>
    public class WebServiceVersionProvider
    {
        /// <summary>
        /// Cached version information
        /// </summary>
        private GetWebServicesInfoResponse webServiceInfo;
        /// <summary>
        /// Web service Version Provider is ready to use
        /// </summary>
        bool bInitialized;
        /// <summary>
        /// Convers uint to eWeb ServiceVersion
        /// </summary>
        /// <param name="iVersion">Web ServiceVersion Number Ex - 10</param>
        /// <returns>Local eWebServiceVersion corresponding remote Version</returns>
        public static eWebServiceVersion ToeWebServiceVersion(uint iVersion)
        {
            eWebServiceVersion eVersion = eWebServiceVersion.eWebServiceVersion_10;

            if (10 == iVersion)
            {
                eVersion = eWebServiceVersion.eWebServiceVersion_10;
            }
            else if (11 == iVersion)
            {
                eVersion = eWebServiceVersion.eWebServiceVersion_11;
            }
            else if (12 == iVersion)
            {
                eVersion = eWebServiceVersion.eWebServiceVersion_12;
            }
            else if (13 == iVersion)
            {
                eVersion = eWebServiceVersion.eWebServiceVersion_13;
            }
            else if (14 == iVersion)
            {
                eVersion = eWebServiceVersion.eWebServiceVersion_14;
            }

            return eVersion;
        }
        /// <summary>
        /// Public interface to check whether version provider is ready to use
        /// or not
        /// </summary>
        public bool Initialized
        {
            get
            {
                return this.bInitialized;
            }
        }

        /// <summary>
        /// Leaves the provider uninitialized with no cached info, so the lookup methods return
        /// their defaults.
        /// </summary>
        public WebServiceVersionProvider(SnapManagerServer svr)
        {
        }
        /// <summary>
        /// This function returns the latest webservice version for given service
        /// Here we return that because there could be multiple WebService versions
        /// provided by different service and we can decide whether to talk to server
        /// using first web serviceversion that has the function or last serviceversion
        /// that has the function is decided here by this method.
        /// </summary>
        /// <param name="szServiceName">Name of the service</param>
        /// <returns>latest webservice version</returns>
        public eWebServiceVersion GetWebServiceVersionInfo(string szServiceName)
        {
            // The String.Format calls here only build strings and discard them, so they have no
            // effect.
            String.Format("WebServiceVersionProvider::GetWebServiceVersionInfo called for service = {0}", szServiceName);
            eWebServiceVersion eServiceVersion = eWebServiceVersion.eWebServiceVersion_10;

            try
            {
                // Until initialized with cached info, this returns version 10 without looking at
                // any address.
                if (true == this.bInitialized && null != this.webServiceInfo)
                {
                    foreach (SMWebServiceInfo node in this.webServiceInfo.WebServicesInfo)
                    {
                        // If several entries share the service name, the last one matched decides
                        // the result.
                        if (node.ServiceName == szServiceName)
                        {
                            List<UInt32> versionList = new List<UInt32>();
                            foreach (SMInterfaceInfo iface in node.Interfaces)
                            {
                                foreach (String addr in iface.URLForInterface)
                                {
                                    String sAddr = addr;
                                    int version_index = sAddr.LastIndexOf("/v_");
                                    String.Format("WebServiceAddress is {0} for interface name = {1} ", sAddr, iface.InterfaceName);
                                    if (version_index != -1)
                                    {
                                        // now extract the version
                                        string sVersion = sAddr.Substring(version_index + 3, 2);
                                        versionList.Add(System.Convert.ToUInt32(sVersion));
                                        String.Format("sVersion = {0}", sVersion);
                                    }
                                }
                            }
                            // Sort the list of versions
                            versionList.Sort();

                            // Get the last element in the list
                            UInt32 lastVersion = 10;
                            if (versionList.Count > 0)
                            {
                                lastVersion = versionList[versionList.Count - 1];
                                String.Format("Last Version from array is {0}", lastVersion.ToString());
                            }
                            eServiceVersion = ToeWebServiceVersion(lastVersion);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String.Format("WebServiceVersionProvider::GetWebServiceVersionInfo failed reason = {0} for service = {1}", ex.Message, szServiceName);
            }
            finally
            {
                String.Format("WebServiceVersionProvider::GetWebServiceVersionInfo returned for service = {0} return value = {1}", szServiceName, eServiceVersion.ToString());
            }
            return eServiceVersion;
        }

        /// <summary>
        /// Returns SnapDrive version remote side
        /// </summary>
        /// <param name="szServiceName">Service name</param>
        /// <returns>SnapDriveVersion info</returns>
        public SMVersionInfo GetSnapDriveVersionInfo(string szServiceName)
        {
            String.Format("WebServiceVersionProvider::GetSnapDriveVersionInfo called for service = {0}", szServiceName);
            if (null == this.webServiceInfo)
            {
                return null;
            }
            try
            {
                return this.webServiceInfo.SnapDriveVersion;
            }
            catch (Exception ex)
            {
                String.Format("WebServiceVersionProvider::GetSnapDriveVersionInfo failed reason = {0} for service = {1}", ex.Message, szServiceName);
            }
            finally
            {
                String.Format("WebServiceVersionProvider::GetSnapDriveVersionInfo returned for service = {0}", szServiceName);
            }
            return null;
        }
    }
}
