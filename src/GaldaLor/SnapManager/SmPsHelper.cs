using System.Collections;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Runs a cmdlet line, such as the one SmJobLauncher takes from its command line, in a runspace
    /// that holds the snap-in.
    /// </summary>
    public class SmPsHelper
    {
        private Runspace runspace;

        /// <summary>
        /// Adds the snap-in of that name (which connects to the local service) and opens the runspace.
        /// </summary>
        public void InitializeRunSpace(string snapinName)
        {
            RunspaceConfiguration configuration = RunspaceConfiguration.Create();
            PSSnapInException warning;
            configuration.AddPSSnapIn(snapinName, out warning);
            runspace = RunspaceFactory.CreateRunspace(configuration);
            runspace.Open();
        }

        /// <summary>
        /// Output gets the objects the cmdlet wrote. A terminating error is added to errors and
        /// thrown again, so that the caller reports the job as failed.
        /// </summary>
        public void InvokeCmdlet(string commandLine, ref Collection<PSObject> output, ref IList errors)
        {
            errors = new ArrayList();
            Pipeline pipeline = null;
            try
            {
                pipeline = runspace.CreatePipeline(commandLine);
                output = pipeline.Invoke();
            }
            catch (RuntimeException ex)
            {
                errors.Add(ex.ErrorRecord);
                throw;
            }
            finally
            {
                if (pipeline != null)
                {
                    pipeline.Dispose();
                }
            }
        }
    }
}
