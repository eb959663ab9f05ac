using System;

namespace GaldaLor.SnapManager
{
    ///<summary>
    ///This class represents the SnapVault options from command line.
    ///</summary>
    public class SnapVaultInfo
    {
        #region member variables
        string sLabelName;
        /// <summary>
        /// Flag to enable/disable SnapVault update.
        /// </summary>
        public bool bSnapVault;

        #endregion

        #region properties
        /// <summary>
        /// This is the vault-label specified by the user at command line or in GUI
        /// </summary>
        public string LabelName
        {
            set
            {
                sLabelName = value;
            }
            get
            {
                return sLabelName;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SnapVaultInfo()
        {
        }
        ///<summary>
        ///Constructor
        ///</summary>
        public SnapVaultInfo(bool bVault)
        {
            bSnapVault = bVault;
        }
        #endregion

        #region Utility methods
        /// <summary>
        /// Utility function to initialize structure SnapVaultInfo
        /// </summary>
        /// <param name="data">SmOperationData structure containing all user input options</param>
        /// <returns>SnapVaultInfo</returns>
        public static SnapVaultInfo GetSnapVaultInfo(SmOperationData data)
        {
            SnapVaultInfo vaultInfo = new SnapVaultInfo();
            SmKeyValue snapvault = data[SmBackupOptionsTags._replication_snapvault];
            SmKeyValue SV_Label = data[SmBackupOptionsTags._replication_snapvault_label];
            if (snapvault == null)
            {
                vaultInfo.bSnapVault = false;
            }
            if (snapvault != null)
            {
                if (snapvault.Value.ToLower() == "true".ToLower())
                {
                    vaultInfo.bSnapVault = true;
                }
                else
                {
                    vaultInfo.bSnapVault = false;
                }
            }
            if (SV_Label == null)
            {
                vaultInfo.sLabelName = "";
            }
            else
            {
                vaultInfo.sLabelName = SV_Label.Value.ToString();
            }
            return vaultInfo;
        }
        #endregion
    }
}
