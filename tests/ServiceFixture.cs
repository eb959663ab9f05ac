using System;
using System.IO;
using System.Reflection;
using GaldaLor.SnapManager;
using Xunit;

namespace SnapManager.Tests
{
    /// <summary>
    /// The whole service, started in this process as SnapMgrServiceHost.OnStart starts it, on a
    /// fresh registry and fresh stand-in data; stopped by OnStop.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public static readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "smtests-" + Guid.NewGuid().ToString("N"));

        private readonly SnapMgrServiceHost host = new SnapMgrServiceHost();

        public ServiceFixture()
        {
            ConfigManager.Initialize();
            Call("OnStart", new object[] { new string[0] });
        }

        public SnapManagerServer Server
        {
            get { return new SnapManagerServer(PortConstants.LOCALHOST, PortConstants.DEFAULTPORT); }
        }

        public void Dispose()
        {
            Call("OnStop", null);
            // The report share the tests' host settings made: stubs/Native links /<host>/SMReports to its folder.
            File.Delete(Path.Combine("/", Environment.MachineName, ReportConstants._reportShare));
        }

        private void Call(string method, object[] args)
        {
            typeof(SnapMgrServiceHost).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, args);
        }

        /// <summary>
        /// Runs before any test touches the registry or the stand-ins: both get folders of their own.
        /// </summary>
        internal static void Initialize()
        {
            Directory.CreateDirectory(DataDirectory);
            Environment.SetEnvironmentVariable("SNAPMANAGER_STUB_DATA", Path.Combine(DataDirectory, "stubdata"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(DataDirectory, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(DataDirectory, "eventlog"));
            // Plain log files, by the product's own setting.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(LogContstants.LOGFILEKEY))
            {
                key.SetValue(LogContstants.LOGFILESCRAMBLE, 0);
            }
            // The datasets lie beside the library: a run starts with none.
            string datasets = Path.Combine(Path.GetDirectoryName(typeof(SmProtectionGroupManager).Assembly.Location), SmProtectionGroupManager._protection_group_dir);
            if (Directory.Exists(datasets))
            {
                Directory.Delete(datasets, true);
            }
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    internal static class ModuleSetup
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Run()
        {
            ServiceFixture.Initialize();
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
