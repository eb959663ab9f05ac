using System;

namespace GaldaLor.SnapManager
{
    ///<summary>
    ///This class represents the Script options from command line.
    ///</summary>
    public class ScriptInfo
    {
        #region Member variables
        /// <summary>
        /// Indicates whether prescript should be run.
        /// </summary>
        public bool bPreScript = false;
        /// <summary>
        /// Indicates whether postscript should be run.
        /// </summary>
        public bool bPostScript = false;
        /// <summary>
        /// Indicates whether restorescript should be run.
        /// </summary>
        public bool bRestoreScript = false;
        /// <summary>
        /// Indicates whether prescript should be run on all hosts
        /// </summary>
        public bool bPreScriptAllHosts = false;
        /// <summary>
        /// Indicates whether postscript should be run on all hosts
        /// </summary>
        public bool bPostScriptAllHosts = false;

        /// <summary>
        /// Indicates the host on which prescript should be run
        /// </summary>
        public string strPreScriptHost = string.Empty;

        /// <summary>
        /// Indicates the host on which postscript should be run
        /// </summary>
        public string strPostScriptHost = string.Empty;

        /// <summary>
        /// Indicates the prescript full path
        /// </summary>
        public string strPreScript = string.Empty;

        /// <summary>
        /// Indicates the postscript full path
        /// </summary>
        public string strPostScript = string.Empty;

        /// <summary>
        /// This is the value of -arguments tag specified while SnapCreate
        /// Arguments to the prescript to run the command successfully 
        /// </summary>
        public string strPreArgs = string.Empty;

        /// <summary>
        /// This is the value of -arguments tag specified while SnapCreate
        /// Arguments to the postscript to run the command successfully 
        /// </summary>
        public string strPostArgs = string.Empty;

        /// <summary>
        /// Restore script to run
        /// </summary>
        public string strRestoreScript = string.Empty;
        /// <summary>
        /// Arguments to the restore script
        /// </summary>
        public string strRestoreScriptArgs = string.Empty;

        #endregion
        #region Utility methods
        /// <summary>
        /// Each script is enabled only when its key is present, even if its value is empty. A
        /// missing or empty host means all hosts, with the local machine name recorded as the host.
        /// Arguments are read only for a script that is present.
        /// </summary>
        public static ScriptInfo GetScriptInfo(SmOperationData data)
        {
            ScriptInfo scriptInfo = new ScriptInfo();
            //Check if there is a prescript
            SmKeyValue preScript = data[SmBackupOptionsTags._runPreCmd];
            SmKeyValue postScript = data[SmBackupOptionsTags._runPostCmd];
            //If this is a restore operation, we should have located CMD_TO_RUN
            SmKeyValue restoreScript = data[OperationDataConstants.CMD_TO_RUN];
            if (preScript != null)
            {
                scriptInfo.strPreScript = preScript.Value;
                scriptInfo.bPreScript = true;
                //++ Added for PreScript based on HostName
                SmKeyValue preScriptHost = data[SmBackupOptionsTags._preScriptHost];
                if (preScriptHost != null && !String.IsNullOrEmpty(preScriptHost.Value))
                {
                    scriptInfo.strPreScriptHost = preScriptHost.Value;
                }
                else
                {
                    scriptInfo.bPreScriptAllHosts = true;
                    scriptInfo.strPreScriptHost = Environment.MachineName;
                }
                //-- Added for PreScript based on HostName
                //Check if there are arguments to the preScript
                SmKeyValue preArgs = data[SmBackupOptionsTags._pre_args];
                if (preArgs != null)
                    scriptInfo.strPreArgs = preArgs.Value;
            }
            if (postScript != null)
            {

                scriptInfo.strPostScript = postScript.Value;
                scriptInfo.bPostScript = true;
                //++ Added for PostScript based on HostName
                SmKeyValue postScriptHost = data[SmBackupOptionsTags._postScriptHost];
                if (postScriptHost != null && !String.IsNullOrEmpty(postScriptHost.Value))
                {
                    scriptInfo.strPostScriptHost = postScriptHost.Value;
                }
                else
                {
                    scriptInfo.bPostScriptAllHosts = true;
                    scriptInfo.strPostScriptHost = Environment.MachineName;
                }
                //-- Added for PostScript based on HostName
                //Check if there are arguments to the postScript
                SmKeyValue postArgs = data[SmBackupOptionsTags._post_args];
                if (postArgs != null)
                    scriptInfo.strPostArgs = postArgs.Value;
            }
            // A restore script is taken from CMD_TO_RUN, independent of the pre and post options.
            if (restoreScript != null)
            {
                scriptInfo.strRestoreScript = restoreScript.Value;
                scriptInfo.bRestoreScript = true;
                if (data[OperationDataConstants.CMD_ARGS] != null)
                    scriptInfo.strRestoreScriptArgs = data[OperationDataConstants.CMD_ARGS].Value;
            }
            return scriptInfo;
        }
        #endregion
    }
}
