// Stand-in for the cmdlet base classes and attributes of System.Management.Automation (Windows PowerShell 5.1).
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public abstract class Cmdlet
    {
        internal Pipeline pipeline;
        internal bool verbose;
        internal bool debug;
        internal bool whatIf;
        internal bool confirm;
        private ErrorRecord terminatingError;

        public InvocationInfo MyInvocation { get; internal set; }

        protected internal virtual void BeginProcessing()
        {
        }

        protected internal virtual void ProcessRecord()
        {
        }

        protected internal virtual void EndProcessing()
        {
        }

        protected internal virtual void StopProcessing()
        {
        }

        public void WriteObject(object sendToPipeline)
        {
            if (pipeline != null)
            {
                pipeline.output.Add(sendToPipeline as PSObject ?? new PSObject(sendToPipeline));
            }
        }

        public void WriteVerbose(string text)
        {
            if (verbose)
            {
                Record("VERBOSE", text);
            }
        }

        public void WriteDebug(string text)
        {
            if (debug)
            {
                Record("DEBUG", text);
            }
        }

        public void WriteWarning(string text)
        {
            Record("WARNING", text);
        }

        public void WriteProgress(ProgressRecord progressRecord)
        {
            Record("PROGRESS", progressRecord);
        }

        // As in PowerShell, the command fails with its first terminating error: one thrown while
        // the cmdlet handles the first (in a catch around it) does not replace it.
        public void ThrowTerminatingError(ErrorRecord errorRecord)
        {
            terminatingError = terminatingError ?? errorRecord;
            throw new RuntimeException(terminatingError.Exception.Message, terminatingError.Exception, terminatingError);
        }

        public bool ShouldProcess(string target, string action)
        {
            ShouldProcessReason reason;
            return ShouldProcess(string.Format("Performing the operation \"{0}\" on target \"{1}\".", action, target), null, null, out reason);
        }

        public bool ShouldProcess(string verboseDescription, string verboseWarning, string caption, out ShouldProcessReason shouldProcessReason)
        {
            shouldProcessReason = ShouldProcessReason.None;
            if (whatIf)
            {
                shouldProcessReason = ShouldProcessReason.WhatIf;
                Record("What if", verboseDescription);
                return false;
            }
            // Only the Confirm switch prompts here; PowerShell also prompts when the cmdlet's
            // ConfirmImpact reaches $ConfirmPreference.
            if (confirm)
            {
                // The prompt offers only Yes and No and leaves verboseWarning and caption unused,
                // unlike PowerShell's, which shows them and also offers Yes to All, No to All and
                // Suspend; here an empty answer or end of input counts as Yes.
                Console.Write("Confirm\nAre you sure you want to perform this action?\n{0}\n[Y] Yes  [N] No (default is \"Y\"): ", verboseDescription);
                string answer = Console.ReadLine();
                return answer == null || answer.Trim().Length == 0 || answer.Trim().StartsWith("Y", StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        private void Record(string label, object value)
        {
            if (pipeline != null)
            {
                pipeline.AddRecord(label, value);
            }
        }
    }

    public abstract class PSCmdlet : Cmdlet
    {
    }

    public class InvocationInfo
    {
        internal InvocationInfo(string commandName)
        {
            MyCommand = new CommandInfo(commandName);
        }

        public CommandInfo MyCommand { get; private set; }
    }

    public class CommandInfo
    {
        internal CommandInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public enum ConfirmImpact
    {
        None,
        Low,
        Medium,
        High
    }

    public enum ShouldProcessReason
    {
        None,
        WhatIf
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CmdletAttribute : Attribute
    {
        public CmdletAttribute(string verbName, string nounName)
        {
            VerbName = verbName;
            NounName = nounName;
        }

        public string VerbName { get; private set; }
        public string NounName { get; private set; }
        public bool SupportsShouldProcess { get; set; }
        public bool SupportsTransactions { get; set; }
        public ConfirmImpact ConfirmImpact { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class ParameterAttribute : Attribute
    {
        public bool Mandatory { get; set; }
        public bool ValueFromPipeline { get; set; }
        public bool ValueFromPipelineByPropertyName { get; set; }
        public string HelpMessage { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AliasAttribute : Attribute
    {
        public AliasAttribute(params string[] aliasNames)
        {
            AliasNames = aliasNames;
        }

        public string[] AliasNames { get; private set; }
    }

    /// <summary>The binder reads a user name given to a PSCredential parameter and asks for the password.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CredentialAttribute : Attribute
    {
    }

    public struct SwitchParameter
    {
        private bool isPresent;

        public SwitchParameter(bool isPresent)
        {
            this.isPresent = isPresent;
        }

        public bool IsPresent
        {
            get { return isPresent; }
        }

        public static implicit operator bool(SwitchParameter switchParameter)
        {
            return switchParameter.isPresent;
        }

        public static implicit operator SwitchParameter(bool value)
        {
            return new SwitchParameter(value);
        }
    }

    public static class VerbsCommon
    {
        public const string Add = "Add";
        public const string Get = "Get";
        public const string Remove = "Remove";
        public const string Set = "Set";
    }

    public static class VerbsLifecycle
    {
        public const string Invoke = "Invoke";
    }

    public static class VerbsData
    {
        public const string Restore = "Restore";
    }
}
