/*
 * Describes one server: its name, port, domain, cluster membership, version, GUID, credentials and
 * machine details, plus the web service version used to build request paths. The constructor
 * lowercases the server name and sets the connection state to establishing. Within this class
 * connectionStatus is assigned nowhere else, and Status turns it into display text through
 * SDServerConnectionStatus. Most other members are plain get/set wrappers over private or public
 * fields.
 */
using System;

namespace GaldaLor.SnapManager
{
    [Serializable]
    public class SnapManagerServer 
    {
        public static string IBM_STR = "IBM";
        public static string GALDALOR_STR = "GaldaLor";
        public static string IA64_STR = "IA64";
        public static string X64_STR = "x64";
        public static string X86_STR = "x86";
        public static string strTypeUnknown = "Unknown";
        public static string strTypePhysicalMachine = "Physical Machine";
        public static string strTypeVirtualMachine = "Virtual Machine";

        /// <summary>
        /// The provider starts null and the version starts at 10, which WebServiceVersionToString
        /// maps to an empty path segment.
        /// </summary>
        public WebServiceVersionProvider webServiceVersionprovider = null;
        public eWebServiceVersion eCurrentWebServiceVersion = eWebServiceVersion.eWebServiceVersion_10;

        private string szPort;
        private string szServer;
        private string szDomain;
        private string _clusterName;
        private string szVersion;
        private string szOEMName = "UnKnown";
        private string szCPUArchitecture = "UnKnown";
        private bool _bClusterNode;
        private string szSystemType = "Physical Machine";
        private CONNECTION_STATUS connectionStatus;
        public bool bTrustedDomain = true;
        public string szErrorMessage;
        private bool bLocalMachine;
        private bool bGuestOs= false;
        private bool bHyperVRoleEnabled = false;
        public string strUserName;
        public string strPwd;
        private string szHostName = string.Empty;
        private string szGUID;
     
        /// <summary>
        /// Version 10 yields an empty string. Any other value yields "/v_" plus the enum's numeric
        /// value, so a member whose value is 20 gives "/v_20".
        /// </summary>
        public string WebServiceVersionToString()
        {
            String ret = "";
            if (this.eCurrentWebServiceVersion == eWebServiceVersion.eWebServiceVersion_10)
            {
                ret = "";
            }
            else
            {
                ret = String.Format("/v_{0}", Convert.ToUInt32(eCurrentWebServiceVersion));
            }

            return ret;
        }

        /// <summary>
        /// UserName and PassWord wrap the public fields strUserName and strPwd, so writes through
        /// either the field or the property reach the same storage.
        /// </summary>
        public string UserName
        {
            get { return strUserName; }
            set { strUserName = value; }
        }

        public string PassWord
        {
            get { return strPwd; }
            set { strPwd = value; }
        }
        
        public string PortNo
        {
            get { return szPort; }
            set { szPort = value; }
        }

        public string HostName
        {
            get { return szHostName;}
            set{szHostName = value;}
        }

        public string CPUArchitecture
        {
            get { return szCPUArchitecture; }
            set { szCPUArchitecture = value; }
        }

        public bool LocalMachine
        {
            get { return bLocalMachine; }
            set { bLocalMachine = value; }
        }

        public bool IsGuestOs
        {
            get { return bGuestOs; }
            set { bGuestOs = value; }
        }

        public CONNECTION_STATUS ConnectionStatus 
        { 
            get 
            { 
                return connectionStatus; 
            } 
        }

        /// <summary>
        /// Exceptions are swallowed. With a null strServer, ToLower throws after the status is set,
        /// so the object still exists in the establishing state but with a null server name and
        /// port.
        /// </summary>
        public SnapManagerServer(string strServer, string sPortNo)
        {
            try
            {
                connectionStatus = CONNECTION_STATUS.e_ESTABLISHING_CONNECTION;
                strServer = strServer.ToLower();
                PortNo = sPortNo;
                szServer = strServer;
                bTrustedDomain = true;
            }
            catch (System.Exception)
            {
            }
        }

        public bool IsTrustedDomain
        {
            get {return bTrustedDomain;}
            set 
            {
                bTrustedDomain= value;
            }
        }

        public string Status
        {
            get 
            {
                return SDServerConnectionStatus.ToString(connectionStatus);
            }
        }

        /// <summary>
        /// Returns the public szErrorMessage field, which no member of this class assigns.
        /// </summary>
        public string ErrorString
        {
            get 
            { 
                return szErrorMessage;
            }
        }

        /// <summary>
        /// The setter stores the value as given, without the lowercasing the constructor applies.
        /// </summary>
        public string ServerName
        {
            get
            {
                return szServer;
            }
            set
            {
                szServer = value;
            }
        }

        public bool bClusterNode
        {
            get
            {
                return _bClusterNode;
            }
            set
            {
                _bClusterNode = value;
            }
        }

        public string ClusterName
        {
            get
            {
                return _clusterName;
            }
            set
            {
                _clusterName = value;
            }
        }

        public string DomainName
        {
            get
            {
                return szDomain;
            }
            set
            {
                szDomain = value;
            }
        }

        public string Version
        {
            get
            {
                return szVersion;
            }
            set
            {
                szVersion = value;
            }
        }

        public string GUID
        {
            get
            {
                return szGUID;
            }
            set
            {
                szGUID = value;
            }
        }

        /// <summary>
        /// Defaults to the same text as strTypePhysicalMachine; the setter accepts any string.
        /// </summary>
        public string SystemType
        {
            set { szSystemType = value; }
            get { return szSystemType; }
        }

        public bool HyperVRoleEnabled
        {
            get { return bHyperVRoleEnabled; }
            set { bHyperVRoleEnabled = value; }
        }
    }
}
