/*
 * Keeps a process-wide list of WCF callback channels of type T for clients that subscribe. The
 * list is static, so every instance for the same T shares it, and each access locks on the closed
 * generic type object. Subscribe and Unsubscribe take the caller's channel from
 * OperationContext.Current, so they work only while a service call is being handled.
 * GetTransientList returns an array copy that callers can walk without holding the lock. The
 * ISmServiceProvider members do nothing except store ServiceInfo.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace GaldaLor.SnapManager
{
    abstract public class SubscriptionManager<T>
        where T : class
    {
        /// <summary>
        /// Static fields are separate for each closed generic type, so each T has its own list.
        /// </summary>
        private static List<T> m_TransientStore = new List<T>();
        public static T[] GetTransientList()
        {
            T[] listCopy=null;
            lock (typeof(SubscriptionManager<T>))
            {
                // A snapshot copy, so subscribers added or removed later do not change an array
                // already handed out.
                listCopy = m_TransientStore.ToArray() ;
            }
            return listCopy;
        }
        public void AddTransient(T subscriber)
        {
            lock(typeof(SubscriptionManager<T>))
            {
                // Contains compares with Equals, so a channel that is already present is not added
                // twice.
                if (m_TransientStore.Contains(subscriber)) return;
                m_TransientStore.Add(subscriber);
            }
        }
        public void RemoveTransient(T subscriber)
        {
            lock (typeof(SubscriptionManager<T>))
            {
                m_TransientStore.Remove(subscriber);
            }
        }

        public void Subscribe()
        {
            try
            {
                LogUtility.WriteLog("Subscribe called");
                // AddTransient takes the same lock again on this thread, which Monitor allows.
                lock (typeof(SubscriptionManager<T>))
                {
                    T subscriber = OperationContext.Current.GetCallbackChannel<T>();
                    AddTransient(subscriber);
                }
                LogUtility.WriteLog("Subscribe done");
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so the caller's Subscribe call still
                // completes.
                LogUtility.WriteLog("Subscribe failed reason = " + ex.Message);
            }
        }
        /// <summary>
        /// Has no try block, so a missing operation context throws to the caller.
        /// </summary>
        public void Unsubscribe()
        {
            lock (typeof(SubscriptionManager<T>))
            {
                T subscriber = OperationContext.Current.GetCallbackChannel<T>();
                RemoveTransient(subscriber);
            }

        }

        #region ISmServiceProvider Members

        public void Initialize(SmContext context)
        {
        }

        private GaldaLor.SnapManager.SmServiceInfo m_ServiceInfo;

        public GaldaLor.SnapManager.SmServiceInfo ServiceInfo
        {
            get
            {
                return m_ServiceInfo;
            }
            set
            {
                m_ServiceInfo = value;
            }
        }

        public void Start(SmContext context)
        {
        }

        public void Stop(SmContext context)
        {
        }

        public void Stop(SmContext context, TimeSpan timeout)
        {
        }

        public void Pause(SmContext context)
        {
        }

        public void Ping()
        {
        }

        #endregion
    }

}
