using System;
using SnapDrive;
using Microsoft.Win32;


namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Singleton factory that returns a protection service for an application type name, ignoring
    /// case. Unknown or empty types give null.
    /// </summary>
    public class ProtectionServiceFactory
    {
        public static ProtectionServiceFactory protectionServiceFactory;

        private ProtectionServiceFactory() { }


        /// <summary>
        /// The null check and assignment are not locked, so two threads calling at once can each
        /// create an instance.
        /// </summary>
        public static ProtectionServiceFactory GetProtectionServiceFactory()
        {
            if (protectionServiceFactory == null)
            {
                protectionServiceFactory = new ProtectionServiceFactory();
            }

            return protectionServiceFactory;
        }

        public ISmProtectionService GetProtectionService(string strType)
        {
            if (string.IsNullOrEmpty(strType))
            {
                return null;
            }
            else if (strType.ToLower() == ApplicationTypeConstants.PROTECTION_GROUP.ToLower())
            {
                // return ProtectionGroupBackupService Object - Do not use create keyword

                System.Runtime.Remoting.ObjectHandle proctectionHandle =
                   Activator.CreateInstance(typeof(ProtectionServiceFactory).Assembly.FullName, "GaldaLor.SnapManager.ProtectionGroupBackupService");
                // The object is created by type name from this assembly. A type that does not
                // implement ISmProtectionService gives null.
                return proctectionHandle.Unwrap() as ISmProtectionService;

            }
            else if (strType.ToLower() == ApplicationTypeConstants.HYPERV_VM.ToLower())
            {
                // The VM backup service is created by type name from this assembly.
                System.Runtime.Remoting.ObjectHandle proctectionHandle =
                   Activator.CreateInstance(typeof(ProtectionServiceFactory).Assembly.FullName, "GaldaLor.SnapManager.BackupService");

                return proctectionHandle.Unwrap() as ISmProtectionService;
            }
            return null;
        }
    }
}
