/*
 * Holds the short parameter and verb strings used when composing cmdlet command lines, plus a
 * helper that builds a comment banner for generated scripts. The parameter names are compile-time
 * constants, so assemblies compiled against them carry copies of the values rather than reading
 * them here. GetScriptHeader returns a fixed banner with the command name placed in its second
 * line.
 */
using System;
using System.Linq;

namespace GaldaLor.SnapManager
{
    public static class CmdletDef
    {
        //* Common
        public const string _server = "svr";
        public const string _dataset = "ds";
        public const string _updatemirror = "updmir";
        public const string _retentiontype = "rt";
        public const string _retainbackups = "rtbackups";
        public const string _retaindays = "rtdays";
        public const string _postscritserver = "possvr";
        public const string _postscriptcommand = "poscmd";
        public const string _postscriptarguments = "posargs";
        public const string _prescriptserver = "presvr";
        public const string _prescriptcommand = "precmd";
        public const string _prescriptarguments = "preargs";
        public const string _backupname = "bk";
        public const string _policyid = "pid";
        public const string _vmid = "resid";
        public const string _vmname = "resname";

        //* Restore
        public const string _restorelastbackup = "rstlast";
        /// <summary>
        /// The restore flags here are abbreviated, like the common parameter names, while the verb
        /// strings further down are spelled out in full.
        /// </summary>
        public const string _onlineafterrestore = "online";

        public const string _disableverifysnap = "disableverifysnap";
        public const string _Restore7ModeTransitionedBackup = "rstfrom7mode";

        // Restore Beta 2.3 Reqs
        public const string _latestbackup = "lb";
        public const string _allowsavedstatebackup = "assb"; //Allow to create a snapshot from running VM(s).
        public const string _crashconsistentbackup = "ccb";
        public const string _disabledistributedbackup = "ddb";
        public const string _host = "h";
        public const string _schedulejpbid = "scid";
        /// <summary>
        /// _newbackup and _restorebackup are whole verb strings rather than abbreviated parameter
        /// names.
        /// </summary>
        public const string _newbackup = "new-backup";
        public const string _restorebackup = "restore-backup";
        /// <summary>
        /// Literal separator characters, kept alongside the names for assembling command text.
        /// </summary>
        public const string _dash = "-";
        public const string _space = " ";

        // VMware cmdlet attrs
        public const string _alt_host = "rsttoalthost";
        public const string _vmpath = "vmpath";
        public const string _sspath = "sspath";
        public const string _vhd = "vhd";

        //* SnapVault
      
        // Adding snapvault update types for the attribute --snapvaultupdate svu
        public const string _snapvaultupdate = "svu";
        public const string _snapvaultlabel = "svl";


        // Script Header
        public static string GetScriptHeader(string cmdname)
        {
            // Script Header
            string strHeader = "# ------------------------------------------------------------------------------" + Environment.NewLine;
            // Each banner line ends with Environment.NewLine, so the line break follows the
            // platform; cmdname is inserted unchanged, and a null cmdname yields "#  Script ".
            strHeader = strHeader + "# " + cmdname + " Script " + Environment.NewLine;
            strHeader = strHeader + "# ------------------------------------------------------------------------------" + Environment.NewLine;
            strHeader = strHeader + "#" + Environment.NewLine;
            strHeader = strHeader + "# For additional help on cmdlet usage, type get-help <cmdlet name>" + Environment.NewLine;
            strHeader = strHeader + "# ------------------------------------------------------------------------------" + Environment.NewLine;
            // The extra line break leaves a blank line between the banner and any text that
            // follows it.
            strHeader += Environment.NewLine;

            return strHeader;
        }
    }
}
