using System;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Base of the service classes: hosts the derived class in its own ServiceHost, opened by Start.
    /// The constructor opens nothing, so instances made for local calls host nothing.
    /// </summary>
    public abstract class SmServiceProvider : ISmServiceProvider
    {
        private ServiceHost serviceHost;

        public void Initialize(SmContext NamelessParameter)
        {
            serviceHost = new ServiceHost(GetType());
        }

        /// <summary>
        /// Starts the service host.
        /// </summary>
        public void Start(SmContext NamelessParameter)
        {
            Initialize(NamelessParameter);
            if (serviceHost != null)
            {
                serviceHost.Open();
            }
        }

        /// <summary>
        /// Stops the service host.
        /// </summary>
        public void Stop(SmContext NamelessParameter)
        {
            if (serviceHost != null)
            {
                serviceHost.Close();
            }
        }

        /// <summary>
        /// If a graceful close within the timeout fails, the host is aborted. The reference is
        /// always cleared, so a later Stop does nothing.
        /// </summary>
        public void Stop(SmContext context, TimeSpan timeout)
        {
            if (serviceHost != null)
            {
                try
                {
                    serviceHost.Close(timeout);
                }
                catch (Exception e)
                {
                    LogManager.LogEx("Exception in ServiceHost.Close()", e);

                    try
                    {
                        serviceHost.Abort();
                    }
                    catch (Exception e2)
                    {
                        LogManager.LogEx("Exception in ServiceHost.Abort()", e2);
                    }
                }
            }

            serviceHost = null;
        }

        public void Pause(SmContext NamelessParameter)
        {
        }

        public void Ping()
        {
        }

        /// <summary>
        /// Gets or sets the service info.
        /// </summary>
        public SmServiceInfo ServiceInfo
        { get; set; }
    }
}
