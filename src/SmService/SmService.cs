/*
 * Process entry point: sets COM security first, loads configuration, then hands one
 * SnapMgrServiceHost to ServiceBase.Run, which blocks until the service control manager stops the
 * service.
 */
using System;
using System.ServiceProcess;

namespace GaldaLor.SnapManager
{
    static class SmService
    {
        /// <summary>
        /// Entry point for the process
        /// </summary>
        private static void Main()
        {
            try
            {
                SnapMgrAdaptor.COMSecurity.InitializeSecurity();

            }
            catch (Exception e)
            {
                // Configuration is initialized on this path too, because the normal initialization
                // below is never reached when security setup fails. The failure is logged first,
                // then a new exception carrying only the message ends the process start.
                ConfigManager.Initialize();
                LogManager.Log("InitializeSecurity failed with an error:" + e.Message);
                throw new Exception("InitializeSecurity failed with an error:" + e.Message);
            }

            ConfigManager.Initialize();
            LogManager.Log("Initialization of Config Manager completed");
                       
            ServiceBase[] ServicesToRun;

            LogManager.Log("Starting services..");

            ServicesToRun = new ServiceBase[] { new SnapMgrServiceHost() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
