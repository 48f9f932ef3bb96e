/*
 * Reads processor and disk identifiers through WMI queries of win32_processor and win32_DiskDrive.
 * Each method enumerates the query results, picks one value and returns it as a string, or an
 * empty string when nothing matches. Any exception raised while querying is rethrown as a plain
 * Exception with a prefixed message built from the original message. CPU and HDD look for a fixed
 * device ID, while the _OLD variants take the first instance that reports the property.
 */
using System;
using System.Management;

namespace Synenia.YapTools.Hardware
{
    public static class YapHardwareKontroler
    {
        public static string CPU()
        {
            string cpuId = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from win32_processor ");
            try
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    // Only the instance with DeviceID CPU0 is used. If no processor reports that
                    // ID, the result stays empty.
                    if (obj.GetPropertyValue("DeviceID").ToString() == "CPU0")
                    {
                        // A null ProcessorId makes ToString throw, and the catch below rewraps
                        // that exception.
                        cpuId = obj.GetPropertyValue("ProcessorId").ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu id CPU: " + ex.Message);
            }
            return cpuId;
        }
        public static string CPU_OLD()
        {
            string cpuId = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from win32_processor ");
            try
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    // Properties are checked one by one. The first processor enumerated that has a
                    // ProcessorId property returns its value at once.
                    foreach (PropertyData definition in obj.Properties)
                        if (definition.Name == "ProcessorId")
                        {
                            // A null value here also throws inside ToString and is rewrapped.
                            cpuId = definition.Value.ToString();
                            return cpuId;
                        }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu id CPU: " + ex.Message);
            }
            return cpuId;
        }

        /// <summary>
        /// Reads the SerialNumber of \\.\PHYSICALDRIVE0 only; returns an empty string when that
        /// drive is not listed or reports no serial number.
        /// </summary>
        public static string HDD()
        {
            string hdId = string.Empty;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from win32_DiskDrive ");
            try
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    if (obj.GetPropertyValue("DeviceID").ToString() == @"\\.\PHYSICALDRIVE0")
                    {
                        // Convert.ToString turns a null serial into an empty string instead of
                        // throwing.
                        hdId = Convert.ToString(obj.GetPropertyValue("SerialNumber"));
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu id HDD: " + ex.Message);
            }
            return hdId;
        }
        /// <summary>
        /// Takes the first disk whose SerialNumber property converts to a non-empty string; a null
        /// value counts as empty.
        /// </summary>
        public static string HDD_OLD()
        {
            string hdId = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from win32_DiskDrive ");
            try
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    foreach (PropertyData definition in obj.Properties)
                        if (definition.Name == "SerialNumber")
                        {
                            hdId = Convert.ToString(definition.Value);
                            break;
                        }
                    // Example: disk 0 with a null serial leaves hdId as "", so the loop moves on.
                    // Disk 1 with a serial sets hdId, and this line then stops the loop.
                    if (hdId != "") break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu id HDD: " + ex.Message);
            }
            return hdId;
        }

    }
}
