// The discovered-snapshot data type the backup engine, contracts and managers name in this namespace, with the members they use.
using System;
using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SDServiceProxy
{
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.galdalor.com/SnapDrive/Common/v_1.0")]
    public class SDStorageSnapshot
    {
        public SnapshotLocator Snapshot { get; set; }

        public string SnapshotUniqueId { get; set; }

        public SDMessage Message { get; set; } = new SDMessage();
    }
}
