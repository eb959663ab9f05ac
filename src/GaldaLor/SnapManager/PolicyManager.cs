/*
 * Implements the policy management service contract without any working operation. Every method,
 * and both accessors of ServiceInfo, throws NotSupportedException, so any call made through the
 * interface fails at once.
 */
using System;
using System.ServiceModel;
using SnapDrive;

namespace GaldaLor.SnapManager
{
    public class PolicyManager : ISmPolicyManagementService
    {
        #region ISmPolicyManagementService Members

        public SmCreatePolicyResponse CreatePolicy(SmCreatePolicyRequest request)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISmGetPolicyService Members

        public SmGetPolicyResponse GetPolicyInfo(SmGetPolicyRequest request)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISmModifyPolicyService Members

        /// <summary>
        /// The CreatePolicy name is reused with a modify request. Overload resolution picks this
        /// version by argument type, and it also throws.
        /// </summary>
        public SmModifyPolicyResponse CreatePolicy(SmModifyPolicyRequest request)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISmDeletePolicyService Members

        /// <summary>
        /// GetPolicyInfo taking a delete request is likewise chosen by argument type and throws.
        /// </summary>
        public SmDeletePolicyResponse GetPolicyInfo(SmDeletePolicyRequest request)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISmServiceProvider Members

        /// <summary>
        /// Reading or assigning ServiceInfo throws, so generic code that inspects provider service
        /// info fails on this class.
        /// </summary>
        public SmServiceInfo ServiceInfo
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

        public void Initialize(SmContext NamelessParameter)
        {
            throw new NotSupportedException();
        }

        public void Start(SmContext NamelessParameter)
        {
            throw new NotSupportedException();
        }

        public void Stop(SmContext NamelessParameter)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Initialize, Start, both Stop overloads, Pause and Ping all throw, so no lifecycle step
        /// can succeed on this class.
        /// </summary>
        public void Stop(SmContext NamelessParameter, TimeSpan timeout)
        {
            throw new NotSupportedException();
        }

        public void Pause(SmContext NamelessParameter)
        {
            throw new NotSupportedException();
        }

        public void Ping()
        {
            throw new NotSupportedException();
        }

        #endregion

    }
}
