// Stand-in for the records, errors, PSObject, PSCredential and PSSnapIn of System.Management.Automation.
using System.Security;

namespace System.Management.Automation
{
    public class PSObject
    {
        public PSObject(object obj)
        {
            // A null obj is stored here, while PowerShell's constructor throws
            // ArgumentNullException for it.
            ImmediateBaseObject = obj;
        }

        public object ImmediateBaseObject { get; private set; }

        public object BaseObject
        {
            // This stub returns the wrapped object itself, while PowerShell unwraps nested
            // PSObjects down to the innermost base object.
            get { return ImmediateBaseObject; }
        }

        public override string ToString()
        {
            return ImmediateBaseObject == null ? string.Empty : ImmediateBaseObject.ToString();
        }
    }

    public sealed class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }
        public SecureString Password { get; private set; }
    }

    /// <summary>
    /// Only six categories are declared, so InvalidArgument and the members after it have other
    /// numeric values than in PowerShell's larger enum.
    /// </summary>
    public enum ErrorCategory
    {
        NotSpecified,
        OpenError,
        InvalidArgument,
        InvalidOperation,
        ObjectNotFound,
        OperationStopped
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            Exception = exception;
            FullyQualifiedErrorId = errorId;
            Category = errorCategory;
            TargetObject = targetObject;
        }

        public Exception Exception { get; private set; }
        public string FullyQualifiedErrorId { get; private set; }
        public ErrorCategory Category { get; private set; }
        public object TargetObject { get; private set; }

        public override string ToString()
        {
            return Exception.Message;
        }
    }

    public class ProgressRecord
    {
        public ProgressRecord(int activityId, string activity, string statusDescription)
        {
            ActivityId = activityId;
            Activity = activity;
            StatusDescription = statusDescription;
        }

        public int ActivityId { get; private set; }
        public string Activity { get; private set; }
        public string StatusDescription { get; private set; }
    }

    /// <summary>A terminating error: what Pipeline.Invoke throws, with the error record.</summary>
    public class RuntimeException : Exception
    {
        public RuntimeException(string message, Exception innerException, ErrorRecord errorRecord)
            : base(message, innerException)
        {
            this.errorRecord = errorRecord;
        }

        internal ErrorRecord errorRecord;

        public ErrorRecord ErrorRecord
        {
            get { return errorRecord ?? (errorRecord = new ErrorRecord(this, GetType().Name, ErrorCategory.NotSpecified, null)); }
        }
    }

    public class CommandNotFoundException : RuntimeException
    {
        public CommandNotFoundException(string commandName)
            : base(string.Format("The term '{0}' is not recognized as the name of a cmdlet, function, script file, or operable program. Check the spelling of the name, or if a path was included, verify that the path is correct and try again.", commandName), null, null)
        {
            errorRecord = new ErrorRecord(this, "CommandNotFoundException", ErrorCategory.ObjectNotFound, commandName);
        }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException(string message, Exception innerException)
            : base(message, innerException, null)
        {
        }
    }

    /// <summary>A snap-in: the runspace finds it by Name, creates it and runs the cmdlets of its assembly.</summary>
    public abstract class PSSnapIn : System.Configuration.Install.Installer
    {
        public abstract string Name { get; }
        public abstract string Vendor { get; }
        public abstract string Description { get; }

        public virtual string VendorResource
        {
            get { return null; }
        }

        public virtual string DescriptionResource
        {
            get { return null; }
        }
    }
}
