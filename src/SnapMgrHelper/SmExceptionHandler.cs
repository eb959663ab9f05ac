/*
 * Turns exceptions into text for the log and the report, and converts failures into SmException or
 * SmFault objects. Format and FormatEx pick a short or a detailed formatter by the exact runtime
 * type, and FormatEx drops to the short form when SmConfigManager.NoDetailedExceptionLogging
 * returns true. The ProcessSmError overloads chain down to a few core versions that write detailed
 * text through LogManager.Log, send text to LogManager.LogReport with an optional SmContext, and
 * wrap the message in a new SmException passed to SmFault.GenerateFaultException. ProcessError
 * instead returns an SmFault built from the exception's message.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Management;
using GaldaLor.SnapManager;
using SDServiceProxy;
using SDServiceProxy.www.galdalor.com.SnapDrive.Common.v_1._0;

namespace SnapMgrHelper
{
    /// <summary>SnapManager for Hyper-V (SMHV) exception handler.</summary>
    public static class SmExceptionHandler
    {
        #region General Exception

        /// <summary>Formats general exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatException(Exception ex)
        {
            // The short form keeps only the message; a null exception or an empty message gives an
            // empty string.
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
            }

            return formattedEx;
        }

        /// <summary>Formats general exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatExceptionEx(Exception ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
                formattedEx += ex.Message;
            // The message gets no trailing newline, so with Message "Disk full" and Source "App"
            // the text starts "Disk fullSource: App\n".
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source + "\n";
            // StackTrace is null for an exception that was never thrown, and this part is then
            // left out.
            if (!String.IsNullOrEmpty(ex.StackTrace))
                formattedEx += "Stack Trace: " + ex.StackTrace + "\n";

            return formattedEx;
        }

        #endregion

        #region CommunicationException

        /// <summary>Formats communication exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatCommunicationException(CommunicationException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // Same output as FormatException; the type only decides which formatter Format
            // dispatches to.
            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
            }

            return formattedEx;
        }

        /// <summary>Formats communication exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatCommunicationExceptionEx(CommunicationException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
                formattedEx += ex.Message;
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source + "\n";
            if (!String.IsNullOrEmpty(ex.StackTrace))
                formattedEx += "Stack Trace: " + ex.StackTrace + "\n";
            // Only the first inner exception's message is added, not its stack trace or any deeper
            // inner exception.
            if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message))
                formattedEx += "Details: " + ex.InnerException.Message + "\n";

            return formattedEx;
        }

        #endregion

        #region FaultException

        /// <summary>Formats fault exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatFaultException(FaultException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // A fault's message is its reason text, kept here with nothing else.
            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
            }

            return formattedEx;
        }

        /// <summary>Formats fault exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatFaultExceptionEx(FaultException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
                formattedEx += ex.Message;
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source + "\n";
            if (!String.IsNullOrEmpty(ex.StackTrace))
                formattedEx += "Stack Trace: " + ex.StackTrace + "\n";
            // Source, stack trace and first inner message follow the message, each on its own line
            // ending in a newline.
            if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message))
                formattedEx += "Details: " + ex.InnerException.Message + "\n";

            return formattedEx;
        }

        #endregion

        #region FaultExceptionSmExceptionKnownCounterpart

        /// <summary>Formats SnapManager FaultException exception - SmException known counterpart.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMFaultException(FaultException<SmException> ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // Only the typed detail is formatted; the outer fault's own message is not included,
            // so a null detail gives an empty string.
            if (null != ex.Detail)
            {
                string _strEx = FormatSMException(ex.Detail);
                formattedEx += _strEx;
            }

            return formattedEx;
        }

        /// <summary>Formats SnapManager FaultException exception - SmException known counterpart.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMFaultExceptionEx(FaultException<SmException> ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (null != ex.Detail)
            {
                string _strEx = FormatSMExceptionEx(ex.Detail);
                formattedEx += _strEx;
            }

            // The parts labelled WCF describe the outer FaultException itself and come after the
            // detail's text.
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "WCF Error Source: " + ex.Source + "\n";
            if (!String.IsNullOrEmpty(ex.StackTrace))
                formattedEx += "WCF Stack Trace: " + ex.StackTrace + "\n";
            if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message))
                formattedEx += "WCF Inner Exception Details: " + ex.InnerException.Message + "\n";

            return formattedEx;
        }

        /// <summary>Formats SnapDrive FaultException exception - SDMessage unknown counterpart.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSDFaultException(FaultException<SDMessage> ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (null != ex.Detail)
            {
                string _strEx = FormatSDException(ex.Detail);
                formattedEx += _strEx;
            }

            return formattedEx;
        }

        /// <summary>Formats SnapDrive FaultException exception - SDMessage unknown counterpart.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSDFaultExceptionEx(FaultException<SDMessage> ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (null != ex.Detail)
            {
                string _strEx = FormatSDExceptionEx(ex.Detail);
                formattedEx += _strEx;
            }

            return formattedEx;
        }

        /// <summary>Formats SnapManager FaultException exception - SmFault known counterpart.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMFaultException(FaultException<SmFault> ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // There is no detailed formatter for this type, so FormatEx calls this same method.
            if (null != ex.Detail)
            {
                formattedEx += FormatSMFault(ex.Detail);
            }

            return formattedEx;
        }

        #endregion

        #region Common

        /// <summary>Formats any exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string Format(Exception ex)
        {
            try
            {
                if (null == ex)
                    return String.Empty;

                // Matching is by exact type, so subclasses fall through: an exception derived from
                // SmException, or an EndpointNotFoundException (a CommunicationException
                // subclass), reaches FormatException and loses its extra fields.
                Type exType = ex.GetType();

                if (exType == typeof(SmException))
                    return FormatSMException(ex as SmException);
                else if (exType == typeof(ManagementException))
                    return FormatMgmtException(ex as ManagementException);
                else if (exType == typeof(CommunicationException))
                    return FormatCommunicationException(ex as CommunicationException);
                else if (exType == typeof(FaultException<SmException>))
                    return FormatSMFaultException(ex as FaultException<SmException>);
                else if (exType == typeof(FaultException<SmFault>))
                    return FormatSMFaultException(ex as FaultException<SmFault>);
                else if (exType == typeof(FaultException))
                    return FormatFaultException(ex as FaultException);
                else
                    return FormatException(ex);
            }
            catch (Exception) { return "An error occured while processing exception."; }
            catch { return "An error occured while processing exception."; }
            finally { }
        }

        /// <summary>Formats any exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatEx(Exception ex)
        {
            try
            {
                try
                {
                    // An error while reading this setting is swallowed and detailed formatting is
                    // used, so an unreadable setting means detailed output.
                    if (SmConfigManager.NoDetailedExceptionLogging())
                    {
                        return Format(ex);
                    }
                }
                catch (Exception) {}

                if (null == ex)
                    return String.Empty;

                Type exType = ex.GetType();

                if (exType == typeof(SmException))
                    return FormatSMExceptionEx(ex as SmException);
                else if (exType == typeof(ManagementException))
                    return FormatMgmtExceptionEx(ex as ManagementException);
                else if (exType == typeof(CommunicationException))
                    return FormatCommunicationExceptionEx(ex as CommunicationException);
                else if (exType == typeof(FaultException<SmException>))
                    return FormatSMFaultExceptionEx(ex as FaultException<SmException>);
                else if (exType == typeof(FaultException<SmFault>))
                    return FormatSMFaultException(ex as FaultException<SmFault>);
                else if (exType == typeof(FaultException))
                    return FormatFaultExceptionEx(ex as FaultException);

                else
                    return FormatExceptionEx(ex);
            }
            catch (Exception) { return "An error occured while processing exception."; }
            catch { return "An error occured while processing exception."; }
            finally { }
        }

        #endregion

        /// <summary>Formats managmement exception (the one comes from WMI call).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatMgmtException(ManagementException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
                // ErrorCode is a ManagementStatus enum, so a defined value prints its name, as in
                // "[Error Code: NotFound]".
                formattedEx += "[Error Code: " + ex.ErrorCode + "]";
                formattedEx += "\n";
            }
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source + "\n";
            if (null != ex.ErrorInformation)
            {
                try
                {
                    // Reading a WMI property the error object lacks throws; the empty catch drops
                    // that so the text built so far is still returned.
                    formattedEx += "Extended Information: " + ex.ErrorInformation["Description"];
                }
                catch
                {

                }
            }

            return formattedEx;
        }

        /// <summary>Formats managmement exception (the one comes from WMI call).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatMgmtExceptionEx(ManagementException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
                formattedEx += "[Error Code: " + ex.ErrorCode + "]";
                formattedEx += "\n";
            }
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source + "\n";
            if (null != ex.ErrorInformation)
            {
                try
                {
                    formattedEx += "Extended Information: " + ex.ErrorInformation["Description"];
                }
                catch
                {

                }
            }

            // The stack trace label is added even when StackTrace is null; concatenating null adds
            // nothing after the label.
            formattedEx += "Stack Trace: " + ex.StackTrace;

            return formattedEx;
        }

        /// <summary>Formats SnapManager exception (the one client may pass to SmException - SMH framework).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMExceptionEx(SmException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
                // A zero code is treated as no code and left out; with code 5 the line reads
                // "message[Error Code: 5]\n".
                if(0 != ex.ErrorCode)
                    formattedEx += "[Error Code: " + ex.ErrorCode + "]";
                formattedEx += "\n";
            }
            // Description and Detail are gathered first so the "Error Information: " label appears
            // only if one is set; with only Detail "x" it adds "Error Information: x\n".
            String formattedExDetails = String.Empty;
            if (!String.IsNullOrEmpty(ex.Description))
                formattedExDetails += ex.Description + "\n";
            if (!String.IsNullOrEmpty(ex.Detail))
                formattedExDetails += ex.Detail + "\n";
            if (!String.IsNullOrEmpty(formattedExDetails))
                formattedEx += "Error Information: " + formattedExDetails;
            // Resolution, Source and stack trace get no newlines, so they run on from one another.
            if (!String.IsNullOrEmpty(ex.Resolution))
                formattedEx += "Resolution: " + ex.Resolution;
            if (!String.IsNullOrEmpty(ex.Source))
                formattedEx += "Source: " + ex.Source;
            if (!String.IsNullOrEmpty(ex.StackTrace))
                formattedEx += "Stack Trace: " + ex.StackTrace;

            return formattedEx;
        }

        /// <summary>Formats SnapManager exception (the one client may pass to SmException - SMH framework).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMException(SmException ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // The short form shares the detailed layout up to Resolution but leaves out Source and
            // stack trace.
            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
                if (0 != ex.ErrorCode)
                    formattedEx += "[Error Code: " + ex.ErrorCode + "]";
                formattedEx += "\n";
            }
            String formattedExDetails = String.Empty;
            if (!String.IsNullOrEmpty(ex.Description))
                formattedExDetails += ex.Description + "\n";
            if (!String.IsNullOrEmpty(ex.Detail))
                formattedExDetails += ex.Detail + "\n";
            if (!String.IsNullOrEmpty(formattedExDetails))
                formattedEx += "Error Information: " + formattedExDetails;
            if (!String.IsNullOrEmpty(ex.Resolution))
                formattedEx += "Resolution: " + ex.Resolution;

            return formattedEx;
        }

        /// <summary>Formats SDMessage exception.</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSDExceptionEx(SDMessage ex)
        {
            string formattedEx = String.Empty;
            if (null == ex || String.IsNullOrEmpty(ex.Message))
                return formattedEx;

            return formattedEx;
        }

        /// <summary>Formats SnapManager exception (the one client may pass to SmException - SMH framework).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSDException(SDMessage ex)
        {
            string formattedEx = String.Empty;
            if (null == ex || String.IsNullOrEmpty(ex.Message))
                return formattedEx;

            return formattedEx;
        }

        /// <summary>Formats SnapManager exception (the one client may pass to SmEx).</summary>
        /// <param name="ex">Exception to be formatted.</param>
        public static string FormatSMFault(SmFault ex)
        {
            string formattedEx = String.Empty;
            if (null == ex)
                return formattedEx;

            // Builds the same text from the SmFault contract fields as FormatSMException does from
            // SmException.
            if (!String.IsNullOrEmpty(ex.Message))
            {
                formattedEx += ex.Message;
                if (0 != ex.ErrorCode)
                    formattedEx += "[Error Code: " + ex.ErrorCode + "]";
                formattedEx += "\n";
            }
            String formattedExDetails = String.Empty;
            if (!String.IsNullOrEmpty(ex.Description))
                formattedExDetails += ex.Description + "\n";
            if (!String.IsNullOrEmpty(ex.Detail))
                formattedExDetails += ex.Detail + "\n";
            if (!String.IsNullOrEmpty(formattedExDetails))
                formattedEx += "Error Information: " + formattedExDetails;
            if (!String.IsNullOrEmpty(ex.Resolution))
                formattedEx += "Resolution: " + ex.Resolution;

            return formattedEx;
        }
        ///<summary>Returns SmFault if known exception else unknown SmFault instance(SMH framework).</summary>
        /// <param name="exception">Exception object.</param>
        /// <returns>Returns SmFault exception.</returns>

        public static SmFault ProcessError(Exception exception)
        {
            // Delegates with a null context, which is what LogManager.LogReport then receives.
            return ProcessError(exception, null);
        }

        /// <summary>Returns SMH fault if known exception else unknown SMH fault instance(SMH framework).</summary>
        /// <param name="exception">Exception.</param>
        /// <param name="context">SMH context.</param>
        /// <returns>SMH fault.</returns>
        public static SmFault ProcessError(Exception exception, SmContext context)
        {
            SmFault smFault = null;
            // The order of these is-checks matters: FaultException<SmFault> derives from
            // FaultException, which derives from CommunicationException, so a broader check placed
            // earlier would hide the narrower ones.
            if (exception is FaultException<SmFault>)
            {
                FaultException<SmFault> faultEx = (FaultException<SmFault>)exception;
                // The typed detail is returned as is; if it is null the log line says so and null
                // is returned.
                smFault = faultEx.Detail;
                LogManager.LogReport("SmExceptionHandler::FaultException<SmFault> called and message = " + (null != smFault ? smFault.Message : "SmFault is null"), context);
            }
            else if (exception is FaultException)
            {
                FaultException faultEx = (FaultException)exception;
                // Other faults keep only their message; any code or detail they carry is not
                // copied.
                smFault = new SmFault(faultEx.Message);
                LogManager.LogReport("SmExceptionHandler::FaultException called and message = " + (null != smFault ? smFault.Message : "SmFault is null"), context);
            }
            else if (exception is CommunicationException)
            {
                CommunicationException commEx = (CommunicationException)exception;
                smFault = new SmFault(commEx.Message);
                LogManager.LogReport("SmExceptionHandler::CommunicationException called and message = " + (null != smFault ? smFault.Message : "SmFault is null"), context);
            }
            else if (exception != null)
            {
                smFault = new SmFault(exception.Message);
                LogManager.LogReport("SmExceptionHandler::Exception called and message = " + (null != smFault ? smFault.Message : "SmFault is null"), context);
            }
            else
            {
                // A null exception still yields a fault, with this fixed message.
                smFault = new SmFault("Unknown Exception");
                LogManager.LogReport("SmExceptionHandler called and message = " + (null != smFault ? smFault.Message : "SmFault is null"), context);
            }

            return smFault;
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="ex">Exception object.</param>
        public static void ProcessSmError(String strMsg, Exception ex)
        {
            ProcessSmError(strMsg, ex, null);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="ex">Exception object.</param>
        /// <param name="context">SM context.</param>
        public static void ProcessSmError(String strMsg, Exception ex, SmContext context)
        {
            // An incoming FaultException<SmFault> goes to GenerateFaultException before it is
            // logged or wrapped below.
            if (ex is FaultException<SmFault>)
                SmFault.GenerateFaultException(ex);

            // The log gets the detailed text and the report the short text; each starts with the
            // caller's message on its own line.
            String log = strMsg + System.Environment.NewLine + FormatEx(ex);
            LogManager.Log(log);

            String report = strMsg + System.Environment.NewLine + Format(ex);
            LogManager.LogReport(report, context);
            // The new SmException holds only the report text, not the original exception object.
            SmException smEx = new SmException(report);
            SmFault.GenerateFaultException(smEx);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="ex">Exception object.</param>
        /// <param name="context">SM context.</param>
        /// <param name="response">SM response.</param>
        public static void ProcessSmError(String strMsg, Exception ex, SmContext context, SmResponse response)
        {
            if (ex is FaultException<SmFault>)
            {
                FaultException<SmFault> faultEx = (FaultException<SmFault>)ex;
                // A response is filled in only when none is set, so one attached closer to the
                // failure is kept.
                if (null == faultEx.Detail.Response)
                    faultEx.Detail.Response = response;
            }
            if (ex is SmException)
            {
                SmException smEx = (SmException)ex;
                if (null == smEx.Response)
                    smEx.Response = response;
            }
            // Continues through the same logging and wrapping as the overload without a response.
            ProcessSmError(strMsg, ex, context);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="ex">Exception object.</param>
        public static void ProcessSmError(Exception ex)
        {
            ProcessSmError(ex, null);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="ex">Exception object.</param>
        /// <param name="context">SM context.</param>
        public static void ProcessSmError(Exception ex, SmContext context)
        {
            if (ex is FaultException<SmFault>)
                SmFault.GenerateFaultException(ex);

            // With no caller message, the report carries the detailed text from FormatEx rather
            // than the short form the message overload uses, and nothing goes to LogManager.Log.
            String report = FormatEx(ex);
            LogManager.LogReport(report, context);
            SmException smEx = new SmException(report);
            SmFault.GenerateFaultException(smEx);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        public static void ProcessSmError(String strError)
        {
            // The cast selects the (string, SmContext) overload; a bare null would be ambiguous
            // with the (string, Exception) and (string, SMResult) overloads.
            ProcessSmError(strError, (SmContext)null);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="context">SM context.</param>
        /// <param name="response">SM response.</param>
        public static void ProcessSmError(String strError, SmContext context, SmResponse response)
        {
            LogManager.LogReport(strError, context);
            // The message is reported unchanged and wrapped together with the response, which may
            // be null.
            SmException smEx = new SmException(strError, response);
            SmFault.GenerateFaultException(smEx);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="context">SM context.</param>
        public static void ProcessSmError(String strError, SmContext context)
        {
            // Passes null as the response.
            ProcessSmError(strError, context, null);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="result">SMresult object.</param>
        public static void ProcessSmError(String strError, SMResult result)
        {
            // Passes a null context.
            ProcessSmError(strError, result, null);
        }

        /// <summary>Processess SM error.</summary>
        /// <param name="strMsg">Error message.</param>
        /// <param name="result">SMresult object.</param>
        /// <param name="context">SM context.</param>
        public static void ProcessSmError(String strError, SMResult result, SmContext context)
        {
            SmException smEx = new SmException(strError);
            // Text is appended to the caller's message with no separator; "Backup failed. " with a
            // result message "Timeout" gives "Backup failed. Timeout".
            if (null == result || String.IsNullOrEmpty(result._message))
            {
                smEx.Message += "Error: The SnapManager Result object is null/empty.";
            }
            else
            {
                smEx.Message += result._message;
            }
            LogManager.LogReport(smEx.Message, context);
            // The code is copied whenever a result exists, even when its message was empty.
            if (null != result)
                smEx.ErrorCode = result._errorCode;
            // Every ProcessSmError path here ends in a call to GenerateFaultException, directly or
            // by delegating.
            SmFault.GenerateFaultException(smEx);
        }
    }
}
