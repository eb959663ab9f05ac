/*
 * Two serializable holder types, each wrapping one public string field, marked for both binary and
 * data-contract serialization.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace GaldaLor.SnapManager
{
    [Serializable]
    [DataContract]
    public class MountInfo
    {
        [DataMember]
        public string szMountPoint;
    }

    [Serializable]
    [DataContract]
    public class FilerIPAddress
    {
        [DataMember]
        public string szIPAddress;

    }
}
