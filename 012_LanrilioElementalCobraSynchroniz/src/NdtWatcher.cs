/*
 * Tracks whether a process whose name, minus its last extension, is "ndt" or "ndtr" is running,
 * and raises NdtChanged when that state flips. Start seeds both flags as false, creates two WMI
 * watchers that poll process creation and deletion every 2 seconds, then raises NdtChanged once
 * with the current state. Each watcher event rescans all processes through IsNdtRunning under
 * instancesLock and compares the any-running flag before and after the scan, so only transitions
 * raise events. Start must run before Stop or the handlers, because they use the dictionary and
 * watchers it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Lanrilio.Elemental.Cobra.Common;
using NLog;

namespace Lanrilio.Elemental.Cobra.Synchronizer
{
    public class NdtWatcher
    {
        /// <summary>
        /// NLog Logger
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected Dictionary<NdtType, bool> activeInstances;

        private readonly object instancesLock = new object();

        public event BooleanChangedHandler NdtChanged;

        /// <summary>
        /// False before Start, because activeInstances is still null and the null-conditional
        /// comparison yields false.
        /// </summary>
        public bool IsRunning { get => activeInstances?.Any(kvp => kvp.Value == true) == true; }

        public void Start()
        {
            activeInstances = new Dictionary<NdtType, bool>() { { NdtType.NDT, false }, { NdtType.NDT_R, false } };

            startWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM __InstanceCreationEvent " +
                "WITHIN 2 " +
                "WHERE TargetInstance ISA 'Win32_Process'"));
            startWatch.EventArrived += new
                    EventArrivedEventHandler(startWatch_EventArrived);
            startWatch.Start();

            stopWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent " +
                "WITHIN 2 " +
                "WHERE TargetInstance ISA 'Win32_Process'"));
            stopWatch.EventArrived += new
                    EventArrivedEventHandler(stopWatch_EventArrived);
            stopWatch.Start();
            // Raised unconditionally, so subscribers learn the starting state even when it is
            // false; this scan runs outside instancesLock.
            NdtChanged?.Invoke(this, new BooleanChangedEventArgs(IsNdtRunning()));
            logger.Trace("NDT / NDTr watchers started.");
        }

        public void Stop()
        {
            startWatch.EventArrived -= new
                    EventArrivedEventHandler(startWatch_EventArrived);
            stopWatch.EventArrived -= new
                    EventArrivedEventHandler(stopWatch_EventArrived);
            startWatch.Stop();
            stopWatch.Stop();
            logger.Trace("NDT / NDTr watchers stopped.");
        }

        public void startWatch_EventArrived(object sender, EventArrivedEventArgs e)
        {
            lock (instancesLock)
            {
                // IsNdtRunning is called for its side effect of refreshing activeInstances; its
                // return value is ignored and the re-read after it gives the new state. Example:
                // nothing running, then ndtr.exe starts, so before is false and after is true, and
                // True is raised once; a second instance starting leaves before true, so nothing
                // is raised.
                bool before = anyInstanceRunning();
                IsNdtRunning();
                if (anyInstanceRunning() && !before)
                {
                    NdtChanged?.Invoke(this, BooleanChangedEventArgs.True());
                    logger.Trace("NDT / NDTr has been started.");
                }
            }
        }

        public void stopWatch_EventArrived(object sender, EventArrivedEventArgs e)
        {
            lock (instancesLock)
            {
                // Mirrors the start handler: False is raised only when the last matching process
                // disappears.
                bool before = anyInstanceRunning();
                IsNdtRunning();
                if (!anyInstanceRunning() && before)
                {
                    NdtChanged?.Invoke(this, BooleanChangedEventArgs.False());
                    logger.Trace("NDT / NDTr has been terminated.");
                }
            }
        }

        public bool IsNdtRunning()
        {
            try
            {
                // Both flags are cleared first so exited processes drop out of the rescan; a
                // swallowed ManagementException keeps whatever flags were set before it was
                // thrown.
                activeInstances[NdtType.NDT] = false;
                activeInstances[NdtType.NDT_R] = false;
                var searcher = new ManagementObjectSearcher("root\\CIMV2", 
                    "SELECT * FROM Win32_Process"); 

                foreach (ManagementObject queryObj in searcher.Get())
                {
                    var caption = queryObj["Caption"] as string;
                    // Example: caption "NDTr.exe" becomes "NDTr", lowercased "ndtr", setting
                    // NDT_R; "ndt.helper.exe" becomes "ndt.helper" and matches neither case.
                    if (caption.Contains("."))
                        caption = caption.Substring(0, caption.LastIndexOf("."));
                    switch (caption.ToLowerInvariant())
                    {
                        case "ndt":
                            activeInstances[NdtType.NDT] = true;
                            break;
                        case "ndtr":
                            activeInstances[NdtType.NDT_R] = true;
                            break;
                    }
                }
            }
            catch (ManagementException) {
            }
            return anyInstanceRunning();
        }

        private bool anyInstanceRunning()
        {
            return (activeInstances[NdtType.NDT]) | (activeInstances[NdtType.NDT_R]);
        }

        protected ManagementEventWatcher stopWatch;
        protected ManagementEventWatcher startWatch;

        public enum NdtType
        {
            NDT = 1,
            NDT_R = 2
        }
    }
}
