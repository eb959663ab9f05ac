using System;

using System.Windows.Forms;
using System.IO.Compression;
using GaldaLor.SnapManager;



namespace SnapMgrCoreClient
{
      /// <summary>
      /// Carries a status message about an SMOperation back to the caller.
      /// </summary>
      public delegate void CallbackMessage(SMOperation operation, String sMessage);

     

      public delegate void ErrorDetailsClosed(SMOperation SMOperation);

      public enum HostMode
      {
          AddHost,
          RemoteInstall,
      };

        /// <summary>
        /// Members take values 0, 1, 2 in declared order, so reordering changes any stored or
        /// compared number.
        /// </summary>
        public enum ItemsVisibility
        {
            Disabled,
            Hidden,
            Enabled
        }
        #region GUI utility enums

        public enum LocalProductBase
        {
            Galdalor,
            IBM,
            NONE
        }

        #region UI Wizard related classes
        /// <summary>
        /// Host Install Status
        /// </summary>
        public enum HostInstallStatus
        {
            /// <summary>
            /// Partial is 0, so an unset HostInstallStatus reads as Partial, not None.
            /// </summary>
            Partial,
            Failed,
            AlreadyInstalled,
            InstalltionCompleted,
            Configure,
            None
        }


        /// <summary>
        /// Installed Produce
        /// </summary>
        public enum InstalledProduct
        {
            /* SMHV and SDW are installed on the host*/
            SMHVandSDW,
            /* SMHV only is installed on the host */
            SMHVOnly,
            /* SDW only is installed on the host*/
            SDWOnly,
            /* Neither SMHV or SDW is installed on the host */
            None
        }


        #endregion UI Wizard related classes

        public enum InstallMode
        {
            Install,
            Uninstall,
        }

        public enum AgentInstallStatus
        {
            /// <summary>
            /// Match is 0, so an unset AgentInstallStatus reads as Match.
            /// </summary>
            Match,
            MisMatch,
            None,
        }
        #endregion
    
}
