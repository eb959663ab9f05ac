/*
 * Runs a list of ISmPolicyHandler instances as one composite handler. Initialize passes the same
 * SmPolicyInfo to each handler in list order, and Execute then runs each handler in that order,
 * writing progress to the report for the engine's context. The handler list must be filled through
 * PolicyHandlers before these calls, since both iterate whatever list is current at call time.
 * Errors go to SmExceptionHandler or the report rather than to the caller. Cancel and PolicyName
 * are not supported on the engine itself.
 */
using System;
using System.Collections.Generic;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class PolicyEngine : ISmPolicyHandler
    {
        #region Members
        public SmPolicyInfo smPolicyInfo;
        /// <summary>
        /// The order of this list is the order of initialization and execution. It starts empty, so
        /// Initialize and Execute touch no handler until it is filled.
        /// </summary>
        protected List<ISmPolicyHandler> lstPolicyHandlers = new List<ISmPolicyHandler>(); 
        public SmPolicyExecutionStatus status = new SmPolicyExecutionStatus();
        public SmContext context;
        public String strPolicy = String.Empty;
        #endregion

        #region Public Methods

        /// <summary>
        /// Leaves context unset; only the constructor taking SmContext supplies the context that
        /// every report line and error call receives.
        /// </summary>
        public PolicyEngine()
        {
            LogManager.Log("PolicyEngine::PolicyEngine()");
        }
       
        public PolicyEngine(SmContext smContext)
        {
            LogManager.Log("PolicyEngine::PolicyEngine(SmContext smContext)");
            context = smContext;
        }

        public List<ISmPolicyHandler> PolicyHandlers
        {
            get { return this.lstPolicyHandlers; }
            // Stores the caller's list reference, so later changes the caller makes to that list
            // are seen by Initialize and Execute.
            set { this.lstPolicyHandlers = value; }
        }

        #endregion
        #region ISMPolicyHandler implementation

        public void Initialize(SmPolicyInfo info)
        {
            try
            {
                LogManager.Log("PolicyEngine::Initialize-Enter");
                LogManager.LogReport("Initializing Policy Engine", context);
                smPolicyInfo = info;
                // One try covers the whole loop, so an exception from any handler stops the
                // initialization of the handlers after it.
                foreach (ISmPolicyHandler policyhandler in this.lstPolicyHandlers)
                {
                    LogManager.LogReport(String.Format("====Initializing Policy handler: [{0}]====================", policyhandler.PolicyName), context);
                    policyhandler.Initialize(smPolicyInfo);
                    LogManager.LogReport(String.Format("Initialization of Policy handler: [{0}]-Done\n\n", policyhandler.PolicyName), context);
                }
                LogManager.LogReport("Initialization of Policy Engine-Done", context);
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while initializing policy engine.", e, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while initializing policy engine.", context);
            }
            finally
            {
                LogManager.Log("PolicyEngine::Initialize-Exit");
            }
        }

        public void Execute()
        {
            try
            {
                LogManager.Log("PolicyEngine::Execute-Enter");
                LogManager.LogReport("Processing policies.." + System.Environment.NewLine, context);
                // Each handler has its own try, so a failing policy is reported and the next one
                // still runs; only errors outside a handler call reach the outer catch.
                foreach (ISmPolicyHandler policyhandler in this.lstPolicyHandlers)
                {
                    try
                    {
                        LogManager.LogReport(String.Format("====Processing policy: [{0}]====================" + System.Environment.NewLine, policyhandler.PolicyName), context);
                        policyhandler.Execute();
                        LogManager.LogReport(String.Format("Processing of policy: [{0}]-Done" + System.Environment.NewLine, policyhandler.PolicyName), context);
                    }
                    catch (Exception e)
                    {
                        LogManager.LogReport(String.Format("An error occured while processing policy [{0}].", policyhandler.PolicyName), e, context);
                    }
                    catch
                    {
                        LogManager.LogReport(String.Format("An unknown error occured while processing policy [{0}].", policyhandler.PolicyName), context);
                    }

                }
            }
            catch (Exception e)
            {
                SmExceptionHandler.ProcessSmError("An error occured while executing policies.", e, context);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError("An unknown error occured while executing policies.", context);
            }
            finally
            {
                LogManager.Log("PolicyEngine::Execute-Exit");
            }
        }

        public void Cancel()
        {
            // The engine offers no cancellation; callers receive NotSupportedException.
            throw new NotSupportedException();
        }

        public SmPolicyExecutionStatus GetStatus()
        {
            return this.status;
        }
        /// <summary>
        /// Both accessors throw, so report code that reads PolicyName must not be given the engine
        /// itself.
        /// </summary>
        public string PolicyName
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }

}
