/*
 * Reads the host name, the first processor's ID and the first disk drive's serial number; the two
 * WMI reads give an empty string when no object or no property value is found.
 */
using System;
using System.Management;

namespace FenlaTro.Collector.Common
{
    /// <summary>
    /// Machine details for the login's machine code, read through WMI (Windows only).
    /// </summary>
    public class HardwareInfo
    {
        public static string GetHostName()
        {
            return Environment.MachineName;
        }

        public static string GetCpuID()
        {
            return First("Win32_Processor", "ProcessorId");
        }

        public static string GetHardDiskID()
        {
            return First("Win32_DiskDrive", "SerialNumber");
        }

        private static string First(string wmiClass, string property)
        {
            using var searcher = new ManagementObjectSearcher($"SELECT {property} FROM {wmiClass}");
            foreach (ManagementObject item in searcher.Get())
            {
                // This returns inside the loop, so on a machine with several drives only the first
                // one enumerated counts.
                return item[property]?.ToString().Trim() ?? "";
            }
            return "";
        }
    }
}
