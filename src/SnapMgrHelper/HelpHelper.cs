/*
 * Maps named help topics to pages inside a compiled help file in the running assembly's folder and
 * opens them through the management console snap-in. ShowHelp builds a topic path from an alias,
 * then asks the snap-in held by SnapInUtils to show it, so SnapInUtils.SetSnapIn must run before
 * any help is shown.
 */
using System.Reflection;
using System.IO;
using SnapMgrHelper;
using Microsoft.ManagementConsole;

namespace SnapMgrHelper
{
    /// <summary>
    /// Each field holds a topic page name to pass as the alias to HelpHelper.ShowHelp or TopicPath.
    /// </summary>
    public class HelpAliases
    {
        public static string HELP_ID_WELCOME = "GUID-A467844F-28E3-471A-BE12-477EB190D899.html";
        public static string HELP_ID_COPYRIGHTS = "GUID-A434538D-3FD7-491E-9F29-7A3F17E7CA9B.html";
        public static string HELP_ID_TRADEMARKS = "GUID-FFD19F77-EEF8-4346-87E0-6695EE7ED0B9.html";
        
        public static string HELP_ID_WINDOW_GET_STARTED = "GUID-CEF9251A-F4E1-4CED-A48E-3835DBDCECFD.html";
        public static string HELP_ID_WINDOW_DASHBOARD = "GUID-90B1604C-714B-4B38-B630-A096239B93B6.html";

        public static string HELP_ID_WINDOW_PROTECTION_DATASETS = "GUID-F8D980BA-C0A9-41F5-8101-46EC8BBB3CB1.html";
        public static string HELP_ID_WINDOW_PROTECTION_HOSTS = "GUID-CFDE792B-8EED-4A68-B14C-E04A39F9C1B3.html";

        public static string HELP_ID_WINDOW_RECOVERY = "GUID-918D01CA-3C47-4601-AEAB-FA05ACC5B9DB.html";

        public static string HELP_ID_WINDOW_JOBS_SCHEDULED = "GUID-166E92E8-11EA-49C6-88B8-D13E49AB737B.html";
        public static string HELP_ID_WINDOW_JOBS_RUNNING = "GUID-78B0A2BA-8CBB-44FE-BE47-CE73183CF63C.html";
        
        public static string HELP_ID_WINDOW_REPORTS_DATASETS = "GUID-E1B261BA-CC0B-40D2-A168-8A78B05D4A9B.html";
        public static string HELP_ID_WINDOW_REPORTS_HOSTS = "GUID-C2C93348-9DFD-482B-9FC3-7260036088FE.html";
    }
    public class HelpHelper
    {
        private static string HELP_FILE_NAME = "SnapManager_for_Hyper-V.chm";

        public static string TopicPath(string alias)
        {
            // Joins file and page with "::/", the compiled help path form; with the file at
            // C:\App\h.chm and alias "a.html" the result is "C:\App\h.chm::/a.html".
            return string.Format("{0}::/{1}",GetHelpPathName(), alias);
        }

        public static string GetHelpPathName()
        {
            // The help file is looked up beside the executing assembly, not in the current working
            // directory.
            string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
            location = Path.GetDirectoryName(location);
            return string.Format("{0}\\{1}", location, HELP_FILE_NAME);
        }

        public static void ShowHelp(string topicAlias)
        {
            string topicPath = TopicPath(topicAlias);

            // This is null until SetSnapIn has run, and the next line then throws
            // NullReferenceException.
            SnapIn snapInReference =  SnapInUtils.GetSnapIn(); 
            snapInReference.ShowHelpTopic(topicPath); 
        }
    }

    public sealed class SnapInUtils
    {
        /// <summary>
        /// The single shared instance; the private constructor blocks others, so GetSnapIn always
        /// returns the last reference given to SetSnapIn.
        /// </summary>
        public static readonly SnapInUtils Instance = new SnapInUtils();
        private SnapIn snapInReference;

        private SnapInUtils() { }

        public static SnapIn GetSnapIn()
        {
            return Instance.snapInReference; 
        }

        public static void SetSnapIn(SnapIn callerSnapInReference)
        {
            Instance.snapInReference = callerSnapInReference;
        }
    }
}
