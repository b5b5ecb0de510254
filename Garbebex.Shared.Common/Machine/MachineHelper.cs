/*
 * Reads facts about the local machine from the runtime and the OS: the Windows version as an
 * OSVersion value, the processor architecture as a TargetPlatform value, and whether a TCP port on
 * this host is in use. The methods share no state and can be called in any order.
 */
#region Namespaces

using System;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;

#endregion

namespace Garbebex.Shared.Common.Machine
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// This class contains some functionalities that deliver information about the machine itself.
    /// </summary>
    //------------------------------------------------------------------------------
    public static class MachineHelper
    {
        /// <summary>
        /// Gets the OS version.
        /// </summary>
        /// <returns>An <see cref="OSVersion"/> representing the operating system installed on the machine.</returns>
        public static OSVersion GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;

            // The Win32Windows platform gives UNKNOWN before the version number is looked at.
            if (os.Platform == PlatformID.Win32Windows)
            {
                // probably Win95 or Win98
                return OSVersion.UNKNOWN;
            }
            if (os.Platform == PlatformID.Win32NT)
            {
                // Only the major and minor numbers decide the result: 5.0 gives WIN2000 and any
                // other 5.x gives WINXP.
                switch (vs.Major)
                {
                    case 3: return OSVersion.NT351;
                    case 4: return OSVersion.NT40;
                    case 5:
                        if (vs.Minor == 0)
                            return OSVersion.WIN2000;
                        else
                            return OSVersion.WINXP;
                    case 6:
                        if (vs.Minor == 0)
                            return OSVersion.VISTA_SERVER2008;
                        else if (vs.Minor == 1)
                            return OSVersion.WIN7_SERVER2008R2;
                        // A 6.x version with a minor above 1, and any major not listed, ends in
                        // UNKNOWN.
                        break;
                }
            }
            return OSVersion.UNKNOWN;
        }

        public static TargetPlatform getOSArchitecture()
        {
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Only the first three characters are compared, ignoring case: "x86" gives X86 and
            // "AMD64" gives X64. An unset or empty variable also gives X86.
            return ((!String.IsNullOrEmpty(pa) && String.Compare(pa, 0, "x86", 0, 3, true) != 0) ? TargetPlatform.X64 : TargetPlatform.X86);
        }


        public static bool CheckFreePortNumberOnLocalhost(int port)
        {
            bool isAvailable = true;

            // The port counts as taken if it is the local port of any active TCP connection or of
            // any TCP listener; UDP use is not checked.
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpConnections();
            foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
            {
                if (tcpi.LocalEndPoint.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }
            // A port that a server listens on is taken too, even with no connection on it.
            foreach (IPEndPoint listener in ipGlobalProperties.GetActiveTcpListeners())
            {
                if (listener.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }

            return isAvailable;
        }
    }
}
