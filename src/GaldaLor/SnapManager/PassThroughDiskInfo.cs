/*
 * Plain data holder for one passthrough disk: its numeric disk id, its location on a controller,
 * and path strings for the controller and the disk. Each property reads and writes its own backing
 * field with no checks.
 */
using System.Management;
using GaldaLor.SnapManager;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// All the details related to a passthrough disk
    /// </summary>
    public class PassThroughDiskInfo
    {
        private uint uDiskId;

        public uint DiskId
        {
            get { return uDiskId; }
            set { uDiskId = value; }
        }
        private int iControllerLocation;

        public int ControllerLocation
        {
            get { return iControllerLocation; }
            set { iControllerLocation = value; }
        }
        private string sControllerPath;

        public string ControllerPath
        {
            get { return sControllerPath; }
            set { sControllerPath = value; }
        }
        private string sDiskPath;

        public string DiskPath
        {
            get { return sDiskPath; }
            set { sDiskPath = value; }
        }

        /// <summary>
        /// Sets all four values through the properties; the parameterless constructor leaves the id
        /// and location at zero and both paths null.
        /// </summary>
        public PassThroughDiskInfo(uint diskID, int controllerLocation, string controllerPath, string diskPath)
        {
            DiskId = diskID;
            ControllerLocation = controllerLocation;
            ControllerPath = controllerPath;
            DiskPath = diskPath;
        }
        public PassThroughDiskInfo() { }
    }
}
