using System;

namespace SnapMgrCoreClient
{
    /// <summary>
    /// Custom Invent agrs to pass between events
    /// </summary>
    public class UVCheckEventAgrs : EventArgs
    {
        /// <summary>
        /// property to have custom value to pass 
        /// </summary>
        public Boolean UpdateVaultChecked{get;set;}
    }
   
}
