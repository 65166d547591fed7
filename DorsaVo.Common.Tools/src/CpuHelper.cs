/*
 * Reads the processor's name and clock speed on Windows, from WMI's win32_processor class or from
 * the registry key for CPU 0 under HKEY_LOCAL_MACHINE. The speed method tries WMI unless told to
 * use the registry and falls back to the registry when WMI yields nothing. Registry reads go
 * through one generic helper that opens and closes the keys on every call.
 */
using System;
using Microsoft.Win32;
using System.Management;

namespace DorsaVo.Common.Tools
{
    public class CpuHelper
    {
        public CpuHelper()
        {
        }

        public static string GetProcessorName()
        {
            return GetHardwareRegistryValue<string>("ProcessorNameString");
        }

        public static double? GetCpuSpeedInGHz()
        {
            return GetCpuSpeedInGHz(false);
        }

        public static double? GetCpuSpeedInGHz(Boolean useRegistry)
        {
            double? cpuSpeed = null;

            if (useRegistry == false)
            {
                // Only the first processor instance is read; CurrentClockSpeed is in MHz, so 2400
                // becomes 2.4 GHz.
                using (ManagementClass managClass = new ManagementClass("win32_processor"))
                {
                    foreach (ManagementObject managObj in managClass.GetInstances())
                    {
                        cpuSpeed = 0.001 * (UInt32)managObj.Properties["CurrentClockSpeed"].Value;
                        break;
                    }
                }
            }

            // Reached when the registry was requested or WMI returned no instance.
            if (cpuSpeed.HasValue == false)
            {
                Int32 cpuSpeed2 = GetHardwareRegistryValue<Int32>("~MHz");
                // Dividing by 1000.0 keeps the fraction, so 3600 MHz gives 3.6 rather than 3.
                cpuSpeed = cpuSpeed2 / 1000.0;
            }

            return cpuSpeed;
        }

        #region Private Methods

        /// <summary>
        /// Will return a value from the Registry, each lookup will open and close the key.
        /// </summary>
        private static T GetHardwareRegistryValue<T>(string key)
        {
            T value = default(T);
            RegistryKey localMachine = Registry.LocalMachine;
            string subKey = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";
            // Opened read-only, and only processor 0 is consulted.
            RegistryKey processor = localMachine.OpenSubKey(subKey, false);
            try
            {
                value = (T)processor.GetValue(key);
            }
            finally
            {
                processor.Close();
                localMachine.Close();
            }
            ;
            return value;
        }

        #endregion
    }
}
