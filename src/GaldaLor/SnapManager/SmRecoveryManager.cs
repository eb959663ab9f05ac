/*
 * Routes restore and simulated-restore requests to a recovery service chosen by the request's
 * application object type, after checking the request's required fields. GetRecoveryMgr hands out
 * one lazily created instance. Each call asks RecoveryServiceFactory for the service matching
 * AppObject.Type. When the factory has no such service, the error goes to
 * SmExceptionHandler.ProcessSmError, and null is returned if that call returns. RecoverAppObject
 * also posts progress events around validation, while SimulateRecovery only logs.
 */
using System;
using GaldaLor.SnapManager;
using SnapMgrHelper;
namespace GaldaLor.SnapManager
{
    public class SmRecoveryManager
    {
        /// <summary>
        /// Shared instance handed out by GetRecoveryMgr; it stays null until the first call creates
        /// it.
        /// </summary>
        protected static SmRecoveryManager recoveryMgr = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards; the private
        /// constructor leaves this as the only way to get one.
        /// </summary>
        public static SmRecoveryManager GetRecoveryMgr()
        {
            if (recoveryMgr == null)
            {
                recoveryMgr = new SmRecoveryManager();
            }

            return recoveryMgr;
        }


        private SmRecoveryManager()
        {

        }

        public SmRecoveryResponse RecoverAppObject(SmRecoveryRequest request)
        {
            LogManager.Log(eLogLevel.Info, "Entering SmRecoveryManager::RecoverAppObject");
            // Events are keyed by request.Id.Id and tied to request.Context, and validation runs
            // between the two events.
            LogManager.NotifyEvent(request.Id.Id, "Validating restore request", request.Context);
            // Rejects a request that lacks AppObject, Backup, AppInstance or AppObject.Type, all
            // of which the service lookup and the service rely on.
            ValidateRecoverAppObjectRequest(request);
            LogManager.NotifyEvent(request.Id.Id, "Validation of restore request completed.", request.Context);
            RecoveryServiceFactory svcFactory = RecoveryServiceFactory.GetRecoveryServiceFactory();
            ISmRecoveryService recoverySvc = svcFactory.GetRecoveryService(request.AppObject.Type);
            if (recoverySvc != null)
            {
                return recoverySvc.RecoverAppObject(request);
            }

            // Reached only when the factory has no service for the type.
            SmExceptionHandler.ProcessSmError(string.Format("Fatal Error - Recovery service not available for objet type {0}", request.AppObject.Type));
            return null;
        }

        public SmCancelRecoveryResponse CancelRecovery(SmCancelRecoveryRequest request)
        {
            LogUtility.WriteLog("Entering SmRecoveryManager::CancelRecovery");

            return null;
        }

        public SmGetRecoverySatusResponse GetRecoveryStatus(SmGetRecoverySatusRequest request)
        {
            LogUtility.WriteLog("Entering SmRecoveryManager::GetRecoveryStatus");

            return null;
        }

        public SmSimulateRecoveryResponse SimulateRecovery(SmSimulateRecoveryRequest request)
        {
            LogManager.Log(eLogLevel.Info, "Entering SmRecoveryManager::SimulateRecovery");
            // Same checks as for a restore, plus a non-null Data field.
            ValidateSimulateRecoveryRequest(request);

            RecoveryServiceFactory svcFactory = RecoveryServiceFactory.GetRecoveryServiceFactory();
            ISmRecoveryService recoverySvc = svcFactory.GetRecoveryService(request.AppObject.Type);
            if (recoverySvc != null)
            {
                return recoverySvc.SimulateRecovery(request);
            }
            SmExceptionHandler.ProcessSmError(string.Format("Fatal Error - Recovery service not available for objet type {0}", request.AppObject.Type));
            return null;

        }

        /// <summary>
        /// Each validator reports through ProcessSmError rather than returning a flag, so the
        /// caller carries on to the next step whenever that call returns.
        /// </summary>
        protected void ValidateRecoverAppObjectRequest(SmRecoveryRequest request)
        {
            if (request == null || request.AppObject == null || request.Backup == null || request.AppInstance == null || request.AppObject.Type == null)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The recovery request is invalid.");
            }
        }

        /// <summary>
        /// Passes when the request and its Id are non-null; no other field is looked at.
        /// </summary>
        protected void ValidateCancelRecoveryRequest(SmCancelRecoveryRequest request)
        {
            if (request == null || request.Id == null)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The cancel recovery request is invalid.");
            }
        }

        protected void ValidateGetRecoveryStatusRequest(SmGetRecoverySatusRequest request)
        {
            if (request == null || request.Id == null)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The get recovery status request is invalid.");
            }
        }

        protected void ValidateSimulateRecoveryRequest(SmSimulateRecoveryRequest request)
        {
            // Data is the only field required here that a restore request does not need.
            if (request == null || request.AppObject == null || request.Backup == null || request.AppInstance == null || request.AppObject.Type == null || request.Data == null)
            {
                SmExceptionHandler.ProcessSmError("Invalid Input: The simulate recovery request is invalid.");
            }
        }
    }
}
