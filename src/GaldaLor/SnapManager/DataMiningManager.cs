/*
 * Runs data mining once when started, then again every interval on a System.Timers.Timer, with a
 * new DataMiningEMSHandler for each run. The single instance is created on the first
 * GetUniqueInstance call, and its constructor reads the interval from the registry. The interval
 * defaults to 86,400,000 ms, which is 24 * 60 * 60 * 1000.
 */
using System;
using System.Timers;
using System.Management;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public class DataMiningManager 
    {
        private static DataMiningManager uniqueInstance; //singleton

        /// <summary>
        /// Kept in milliseconds because it is assigned directly to Timer.Interval.
        /// </summary>
        double iDataMiningInterval = 86400000d; // 24 hr by default.
        Timer dataMiningManager = new System.Timers.Timer();
        
        private DataMiningManager()
        {
            LogUtility.WriteLog("DataMiningManager::DataMiningManager called");
            InitializeDataMiningInterval();
            LogUtility.WriteLog("DataMiningManager::DataMiningManager done");
        }

        /// <summary>
        /// A missing value, a read error or a rejected value all leave the 24-hour default in
        /// place. The finally block logs the interval that will actually be used.
        /// </summary>
        private void InitializeDataMiningInterval()
        {
            double defaultIntervalVal = iDataMiningInterval;
            try
            {
                LogManager.Log("InitializeDataMiningInterval-Enter");
                object retVal = RegistryManager.ReadParametersValue(SnapMgrHelper.SMConfigData.SMConfigRegistryKey, SnapMgrHelper.SMConfigData.DATA_MINING_LOG_INTERVAL, null);
                if (retVal != null)
                {
                    string interval = retVal.ToString();
                    // The registry value is read as a number of days. For example, "2" gives 2 *
                    // 86,400,000 = 172,800,000 ms. A value that fails to parse keeps the 24-hour
                    // default, as does a value outside the range the timer accepts.
                    if (!String.IsNullOrEmpty(interval) && double.TryParse(interval, out defaultIntervalVal))
                    {
                        double intervalMs = defaultIntervalVal * 24 * 60 * 60 * 1000;
                        // Int32.MaxValue is 2,147,483,647 ms, about 24.8 days. So "24" passes, but
                        // "25" gives 2,160,000,000 and keeps the default; "0" or a negative number
                        // also keeps it.
                        if (intervalMs > 0 && intervalMs <= Int32.MaxValue)
                        {
                            iDataMiningInterval = intervalMs;
                        }
                    }
                }
                else
                {
                    iDataMiningInterval = defaultIntervalVal;
                }
            }
            catch (Exception e)
            {
                LogManager.Log("InitializeDataMiningInterval thrown an exception reason = " + e.Message);
            }
            finally
            {
                string message = string.Format("DataMining wait interval = {0}", iDataMiningInterval);
                LogManager.Log(message);
                LogManager.Log("InitializeDataMiningInterval returned");
            }
        }

        /// <summary>
        /// The first run happens on the caller's thread before the timer is set up, so this call
        /// returns only after that run ends. Each call attaches another Elapsed handler to the same
        /// timer, so a second call would make each tick run mining twice.
        /// </summary>
        public void StartMining()
        {
            LogUtility.WriteLog("StartMining::StartTimer called");

            //Mine the data for the first time service starts.
            DataMiningEMSHandler dmh = new DataMiningEMSHandler();
            dmh.Initialize();
            dmh.Execute();

            dataMiningManager.Elapsed += new ElapsedEventHandler(DataMiningManager_Elapsed);
            // AutoReset is true by default, so the timer repeats and each elapsed interval starts
            // a new run.
            dataMiningManager.Interval = iDataMiningInterval;
            dataMiningManager.Enabled = true;
            dataMiningManager.Start();
        }

        /// <summary>
        /// Elapsed is raised on a thread-pool thread. Each tick builds a fresh handler, so runs
        /// share no handler state.
        /// </summary>
        void DataMiningManager_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogUtility.WriteLog("DataMiningManager::Timer Elapsed");

            DataMiningEMSHandler dmh = new DataMiningEMSHandler();
            dmh.Initialize();
            dmh.Execute();
        }                

        /// <summary>
        /// Creates the instance on the first call, which also reads the registry interval; later
        /// calls return the same object.
        /// </summary>
        public static DataMiningManager GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new DataMiningManager();
            }

            return uniqueInstance;
        }

    }
}
