/*
 * Relays progress messages that other code queues into a shared ProgressData to a cmdlet's verbose
 * output, until the operation is marked complete. Messages added with AddAnEntry are picked up by
 * Start on the cmdlet thread. Start wakes when SetEvent signals it or when a 30-second wait times
 * out, and writes each unread entry with WriteVerbose. Once Completed is true, StatusOK decides
 * between a success line and a failure line, and the failure text comes from the SMOperation
 * result. All state in ProgressData is guarded by a single lock.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Management.Automation;
using GaldaLor.SnapManager;

namespace SmhvPSSnapin
{
    internal class ProcessProgressData
    {
        private ProgressData Data;
        private Cmdlet Parentcmdlet;
        /// <summary>
        /// AutoResetEvent releases one waiter and then resets. Several SetEvent calls before a wait
        /// therefore collapse into one wake-up, but ReadNewEntryies still returns every unread
        /// entry, so those messages are still written.
        /// </summary>
        private AutoResetEvent autoEvent = new AutoResetEvent(false);
        private SMOperation smoperation;

        public ProcessProgressData(Cmdlet parentcmdlet, ProgressData pData, SMOperation smop)
        {
            LogManager.Log(" Creating ProcessProgressData");

            Data = pData;
            Parentcmdlet = parentcmdlet;
            smoperation = smop;
        }

        /// <summary>
        /// Function used to set the event.
        /// </summary>
        public void SetEvent()
        {
            LogManager.Log(" Event Set");
            autoEvent.Set();
        }

        public void Start()
        {
            // WriteVerbose and WriteDebug are only valid on the cmdlet's pipeline thread, so this
            // loop must run there rather than on the threads that add entries.
            while (!Data.Completed)
            {
                LogManager.Log("Waiting  for Event set");

                //Wait for 30 seconds
               if (autoEvent.WaitOne(new TimeSpan(0, 0, 30), false))
               {
                   LogManager.Log("Event set  reading data  Data.Completed:  " +Data.Completed);

                   // Only entries not returned by an earlier call come back, in the order they
                   // were added.
                   List<string> plist = Data.ReadNewEntryies();
                    
                   foreach (string strentry in plist)
                   {
                      Parentcmdlet.WriteVerbose(strentry);
                      LogManager.Log("Data : " +strentry);
                   }


                   // Completed is read after draining, so entries that were added and signalled
                   // before completion are written ahead of the final status line.
                   if (Data.Completed)
                   {
                       LogManager.Log("Data Completed Status  " + Data.StatusOK);                       
                       if (Data.StatusOK == true)
                       {
                           LogManager.Log("Operation completed. Exiting progress message processing Status ");
                           Parentcmdlet.WriteVerbose("Operation completed. Exiting progress message processing Status ");
                           Parentcmdlet.WriteDebug("Operation completed. Exiting progress message processing Status ");
                       }
                       else
                       {
                           string strMsg = smoperation.OperationResult.Message;
                           Parentcmdlet.WriteVerbose("Operation failed. Exiting progress message processing. Status " + strMsg);
                           Parentcmdlet.WriteDebug("Operation failed. Exiting progress message processing. Status " + strMsg);
                           LogManager.Log("Operation Failed. Exiting progress message processing. Status ");
                       }
                   }
               }
               else
               {
                   LogManager.Log("Timed out   Data.Completed:  " + Data.Completed);
               }

            }
       }
    }

    internal class EntryData
    {
        //whether the data has been read or not
        public bool bRead { get; set; }

        //Message poshed into the progress data
        public string StrMesage { get; set; }

        public EntryData(string msg)
        {
            StrMesage = msg;
            bRead = false;
        }
    }

    //Class to data to be displayed to the user
    internal class ProgressData
    {
        private bool bDone;
        private bool bCompleted;

        //data will be added from BL threads
        //and removed from cmdlet thread, so lock it.

        private Object locker = new Object();
        private List<EntryData> datalist;
        private bool bStatusOK;

        //Constructor
        public ProgressData()
        {
            datalist = new List<EntryData>();
            bStatusOK = true;
            bCompleted = false;
        }

        //The message will be added by BL
        public void AddAnEntry(string msg)
        {
            lock (locker)
            {
                datalist.Add(new EntryData(msg));
            }
        }

        //Called by cmdlet to find whether the
        //operation has completed. From a single thread.
        public bool Completed
        {
            get
            {
                lock (locker)
                {
                    return bCompleted;
                }
            }

            set
            {
                lock (locker)
                {
                    bCompleted = value;
                }
            }
        }

        public bool StatusOK
        {
            get
            {
                lock (locker)
                {
                    return bStatusOK;
                }
            }

            set
            {
                lock (locker)
                {
                    bStatusOK = value;
                }
            }
        }

        //Called by cmdlets to get the new data as they arrive.
        public List<string> ReadNewEntryies()
        {
            // A fresh list is built, so the caller can iterate it outside the lock while new
            // entries keep arriving.
            List<string> oplist = new List<string>();

            lock (locker)
            {
                foreach (EntryData data in datalist)
                {
                    // Entries are marked read rather than removed, so datalist keeps growing and
                    // each call scans all of it. For example, with five entries of which three
                    // were already read, a call returns the last two and marks them read.
                    if (data.bRead == false)
                    {
                        data.bRead = true;
                        oplist.Add(data.StrMesage);
                    }
                }
            }
            return oplist;
        }
    }
}
