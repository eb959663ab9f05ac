/*
 * Builds a lookup of help text for named editor controls and attaches it to them as DevExpress
 * super tooltips. LoadOnlineHelpXML fills one shared static table a single time. Each key is a
 * control name that GetControlName derives from a title message constant, and each value is a
 * ControlObject holding the title and content strings read through
 * SnapMgrResourceAccessor.GetString. SetTextEditSuperToolTip later looks a TextEdit up by its
 * lowercased Name and, on a hit, passes the stored strings to GetSuperToolTipForControl to build
 * the tooltip. LoadOnlineHelpXML must run first, or every lookup misses; failures during loading
 * or attaching are logged and not rethrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace SnapMgrCoreClient
{
 /// <summary>
 /// A static class around one shared table, so the loaded help lives for the whole process and
 /// every caller in it sees the same entries.
 /// </summary>
 public static class OnlineHelp
    {
        /// <summary>
        /// Maps a lowercased control name string to its ControlObject. Keys are written by
        /// LoadOnlineHelpXML and read by SetTextEditSuperToolTip, so both sides must lowercase the
        /// same way for lookups to match. The field is public and not readonly, so other code can
        /// clear or replace it; once the table is emptied, the next load call rebuilds it.
        /// </summary>
        public static Hashtable htOnlinehelp = new Hashtable();

        #region LoadOnlineHelpXML

        /// <summary>
        /// Populates htOnlinehelp with one entry per tooltip-enabled control. Every block repeats
        /// the same steps: derive the key from the TITLE constant, read the title and content
        /// strings, then Add the pair. A call made after a successful load does nothing.
        /// </summary>
        public static void LoadOnlineHelpXML()
        {
            // A non-empty table is taken to mean a load already happened, so repeated calls are
            // cheap. This also holds after a partial load: if an exception stopped the blocks
            // after some Adds, those entries count as loaded and the remaining ones are never
            // retried.
            if (htOnlinehelp.Keys.Count > 0)
                return;

            // One try wraps all the blocks, so the first exception abandons every block after it.
            // That exception can be a failed resource read, a constant GetControlName cannot
            // parse, or a duplicate key.
            try
            {
                // A fresh ControlObject is needed for each entry because the table stores the
                // reference. Reusing one instance would make every key show the last title and
                // content set.
                ControlObject obj = new ControlObject();
                // Only the TITLE constant feeds the key; the CONTENT constant supplies text alone.
                // If a constant's value were "ID_TOOLTIP_SERVERNAMETEXTBOX_TITLE", the key would
                // be "servernametextbox", and it must equal the lowercased Name of the TextEdit
                // that should show this help.
                string controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SERVERNAMETEXTBOX_TITLE);
                // Strings are looked up by the constants' values and stored exactly as GetString
                // returns them. They are later given to a tooltip that allows HTML.
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SERVERNAMETEXTBOX_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SERVERNAMETEXTBOX_CONTENT);      
                // Hashtable.Add throws ArgumentException when the key is already present. Each
                // TITLE constant must therefore reduce to a distinct control name, or loading ends
                // at the clashing block.
                htOnlinehelp.Add(controlname, obj);

                // The same two variables are reused for the next entry. obj must be given a new
                // instance before its Title and Content setters run, or the entry already stored
                // under the previous key would be overwritten.
                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PORTTEXTBOX_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PORTTEXTBOX_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PORTTEXTBOX_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SNAPINFOFOLDERTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_GROUPDESCRIPTIONTEXTEDITBOX_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITSTORAGE_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITSTORAGE_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITSTORAGE_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITUSER_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITUSER_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITUSER_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPASSWORD_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPASSWORD_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPASSWORD_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPORT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPORT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TEXTEDITPORT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SMTPSERVERTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SMTPSERVERTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SMTPSERVERTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FROMTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FROMTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FROMTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TOTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TOTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TOTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SUBJECTTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SUBJECTTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_SUBJECTTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_BACKUPNAMETEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_BACKUPNAMETEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_BACKUPNAMETEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPREPROGRAMTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PRESCRIPTARGUMENTSTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMPOSTTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_LICENSESTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_LICENSESTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_LICENSESTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FILELOCATIONTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FILELOCATIONTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_FILELOCATIONTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POLICYDESCRIPTIONTEXTEDITBOX_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_REPORTFOLDERTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_REPORTFOLDERTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_REPORTFOLDERTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_JOBNAMETEXTBOX_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_JOBNAMETEXTBOX_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_JOBNAMETEXTBOX_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNASTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNASTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNASTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PASSWORDTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PASSWORDTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_PASSWORDTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_CONFIRMPASSWORDTEXTEDIT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTNAME_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTNAME_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTNAME_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADHOSTPORT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADHOSTPORT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADHOSTPORT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTUSERNAME_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTUSERNAME_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTUSERNAME_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTPWD_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTPWD_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTPWD_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTADDHOSTCONFIRMPWD_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSMHVLICENSE_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSMHVLICENSE_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSMHVLICENSE_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSDWLICENSE_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSDWLICENSE_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTSDWLICENSE_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPORT_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPORT_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPORT_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTUSERNAME_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTUSERNAME_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTUSERNAME_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPASSWORD_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPASSWORD_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTPASSWORD_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTCONFIRMPASSWORD_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTCONFIRMPASSWORD_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_TXTCONFIRMPASSWORD_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                // If these constants keep the trailing 1 before _TITLE, the derived key ends in 1
                // as well. That keeps it apart from the similarly named entries above and matches
                // a control whose Name ends in 1.
                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_POSTSCRIPTARGUMENTSTEXTEDIT1_CONTENT);
                htOnlinehelp.Add(controlname, obj);

                obj = new ControlObject();
                controlname = GetControlName(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_TITLE);
                obj.Title = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_TITLE);
                obj.Content = SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.ID_TOOLTIP_RUNPROGRAMTEXTEDIT1_CONTENT);
                htOnlinehelp.Add(controlname, obj);
            }
            catch (System.Exception ex)
            {
                // The exception is logged with its full text and then swallowed, so callers never
                // learn that loading stopped. Missing entries surface later only as "Help not
                // loaded" log lines from SetTextEditSuperToolTip.
                GaldaLor.SnapManager.LogUtility.WriteLog("OnlineHelp::LoadOnlineHelpXML Generic Problem in reading help from resource file - Exception" + ex.ToString());
            }
        }
 
        #endregion

        

        #region GetControlName

        /// <summary>
        /// Turns a title message constant into the lowercased control name used as a table key. It
        /// drops a fixed 11-character prefix, then everything from the last "_TITLE" onward. The
        /// input must be non-null, at least 11 characters long, and contain "_TITLE" after the
        /// prefix. Otherwise Substring throws ArgumentOutOfRangeException, or a
        /// NullReferenceException is thrown for null; LoadOnlineHelpXML catches either one.
        /// </summary>
        public static string GetControlName(string sMessageConstantName)
        {
            // Skips the first 11 characters, the length of a prefix such as "ID_TOOLTIP_". A value
            // whose prefix has a different length yields a wrong key instead of an error.
            string controlname = sMessageConstantName.Substring(11);
            // Cuts at the last "_TITLE", so an earlier "_TITLE" inside the name is kept. Example:
            // in "PORTTEXTBOX_TITLE", "_TITLE" starts at index 11, so Substring(0, 11) gives
            // "PORTTEXTBOX". When "_TITLE" is absent, LastIndexOf returns -1 and Substring(0, -1)
            // throws.
            string name = controlname.Substring(0, controlname.LastIndexOf("_TITLE"));
            // ToLower uses the current culture, the same as the control.Name.ToLower() lookup in
            // SetTextEditSuperToolTip, so keys and lookups lowercase alike.
            return name.ToLower();
        }

        #endregion

        #region SetTextEditSuperToolTip

        /// <summary>
        /// Attaches the stored help to one TextEdit, matched by Name without regard to case through
        /// lowercasing. It does not load the table on demand, so LoadOnlineHelpXML must already
        /// have run. A control with no entry keeps whatever tooltip it had, and the miss is only
        /// logged.
        /// </summary>
        public static void SetTextEditSuperToolTip(TextEdit control)
        {
            try
            {
                // Name is lowercased to match the keys made by GetControlName. A null control or a
                // null Name throws here, and the exception is caught below.
                if (htOnlinehelp.ContainsKey(control.Name.ToLower()))
                {
                    // The cast assumes every value is a ControlObject, which holds for entries
                    // added by LoadOnlineHelpXML. Any other value type written into the public
                    // table throws InvalidCastException, which is logged.
                    ControlObject controlObj = (ControlObject)htOnlinehelp[control.Name.ToLower()];
                    // A new SuperToolTip is built on every call. Calling this twice for the same
                    // control replaces the earlier tooltip instead of sharing one instance.
                    SuperToolTip tooltip = GetSuperToolTipForControl(controlObj.Title, controlObj.Content);

                    // Turns on HTML for this control's tooltip, in step with AllowHtmlText in the
                    // setup args, so markup in the resource strings can be interpreted rather than
                    // shown as plain text.
                    control.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
                    control.SuperTip = tooltip;
                }
                else
                {
                    // A missing entry is logged and not thrown, so an unloaded table or an
                    // unmatched Name never stops the caller.
                    GaldaLor.SnapManager.LogUtility.WriteLog("OnlineHelp::SetTextEditSuperToolTip Help not loaded for control " + control.Name);
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure is logged and swallowed, such as a null control or a value
                // that is not a ControlObject. The control is then left without the new tooltip.
                GaldaLor.SnapManager.LogUtility.WriteLog("OnlineHelp::SetTextEditSuperToolTip exception " + ex.ToString());
            }
        }

        #endregion

        #region GetSuperToolTipForControl

        /// <summary>
        /// Builds a two-part DevExpress SuperToolTip with a black title line and blue content text,
        /// both with HTML allowed. Title and Content go straight into the setup args without
        /// checks, including null or empty values.
        /// </summary>
        public static SuperToolTip GetSuperToolTipForControl(string Title, string Content)
        {
            SuperToolTip stt = new SuperToolTip();
            // The setup args only describe the tooltip; nothing appears on stt until Setup is
            // called with them at the end.
            SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
            // HTML is enabled in the tooltip itself; SetTextEditSuperToolTip also sets the
            // control-side AllowHtmlTextInToolTip flag.
            args.AllowHtmlText = DefaultBoolean.True;

            args.Contents.Appearance.ForeColor = System.Drawing.Color.Blue;
            args.Title.Appearance.ForeColor = System.Drawing.Color.Black;

            // Strings are assigned without escaping. Because HTML is allowed, any markup
            // characters in the resource text are treated as HTML.
            args.Title.Text = Title;
            args.Contents.Text = Content;
            
            // Setup reads the text and appearance from args at this point, so it must come after
            // they are all filled in.
            stt.Setup(args);

            return stt;
        }

        #endregion
    }

    /// <summary>
    /// The value type stored in htOnlinehelp: one title and content pair per control key, filled by
    /// LoadOnlineHelpXML and read by SetTextEditSuperToolTip.
    /// </summary>
    public class ControlObject
    {
        public string ID { get; set; }
        /// <summary>
        /// Becomes the tooltip's title line, drawn in black by GetSuperToolTipForControl.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Becomes the tooltip body, drawn in blue. It may carry HTML, since the tooltip allows it.
        /// </summary>
        public string Content { get; set; }
    }
}
