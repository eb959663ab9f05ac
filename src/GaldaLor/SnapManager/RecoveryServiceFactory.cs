using System;
using System.Runtime.Remoting;

/// <summary>
/// This class dynamically instantiates the appropriate Recovery services 
/// based on the type of objects that needs to restored. 
/// </summary>
namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Builds the recovery service for an object type by loading a type by name from another
    /// assembly at run time.
    /// </summary>
    public class RecoveryServiceFactory
    {
        //Helps to develop this class as a singleton - the instance will 
        //be created on the first request for it
        public static RecoveryServiceFactory recoveryServiceFactory = null;

        /// <summary>
        /// Constructor that implements singleton pattern
        /// </summary>
        private RecoveryServiceFactory()
        {
        }

        /// <summary>
        /// Gets a reference to the singleton instance
        /// </summary>
        /// <returns>RecoveryServiceFactory instance</returns>
        public static RecoveryServiceFactory GetRecoveryServiceFactory()
        {
            // Lazy singleton with no lock. Concurrent first calls can create more than one
            // factory.
            if (recoveryServiceFactory == null)
                recoveryServiceFactory = new RecoveryServiceFactory();
            return recoveryServiceFactory;
        }

        /// <summary>
        /// This method instantiates the appropriate recovery service class based 
        /// on the type of the object being processed.
        /// </summary>
        /// <param name="strType">Type of the object being processed</param>
        /// <returns>ISmRecoveryService object</returns>
        public ISmRecoveryService GetRecoveryService(String strType)
        {
            // A null or empty type yields null rather than an error, so callers must check the
            // result.
            if (String.IsNullOrEmpty(strType))
            {
                return null;
            }

            // The Hyper-V VM type is matched without regard to case. Every other type falls
            // through to null.
            if (strType.ToLower() == ApplicationTypeConstants.HYPERV_VM.ToLower())
            {
                // The service is created by assembly and type name, so renaming either breaks this
                // only at run time. The 'as' cast also gives null if the loaded type does not
                // implement ISmRecoveryService.
                ObjectHandle objHandle = Activator.CreateInstance(typeof(RecoveryServiceFactory).Assembly.FullName, "GaldaLor.SnapManager.RecoveryService");
                return objHandle.Unwrap() as ISmRecoveryService;
            }

            return null;
        }
    }
}
