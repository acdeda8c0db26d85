// Cobra UAC configuration tool: changes a Windows
// service's start mode through the service control manager.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace Lanrilio.Elemental.Cobra.UacConfigurationTool
{
    public static class WindowsServiceHelper
    {
        private const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;

        /// <summary>
        /// Sets the start mode of the service; without the rights to do so a
        /// <see cref="Win32Exception"/> (an ExternalException) is thrown.
        /// </summary>
        public static void ChangeStartMode(ServiceController serviceController, ServiceStartMode mode)
        {
            var handle = serviceController.ServiceHandle;
            if (!ChangeServiceConfig(handle.DangerousGetHandle(), SERVICE_NO_CHANGE, (uint)mode, SERVICE_NO_CHANGE,
                    null, null, IntPtr.Zero, null, null, null, null))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ChangeServiceConfig(IntPtr hService, uint nServiceType, uint nStartType, uint nErrorControl,
            string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies,
            string lpServiceStartName, string lpPassword, string lpDisplayName);
    }
}
