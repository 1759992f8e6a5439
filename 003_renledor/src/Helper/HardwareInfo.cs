/*
 * Reads the processor ID and the disk serial number through WMI as inputs for a machine code. Each
 * value is taken from the first instance that has a non-null value and is trimmed; when no
 * instance has one, or WMI throws, the result is an empty string.
 */
using System;
using System.Management;

namespace renledor.Helper
{
    ///<summary>
    /// 机器码生成帮助类：通过WMI读取CPU和硬盘编号
    ///</summary>
    public class HardwareInfo
    {
        ///<summary>
        /// 获得CPU编号，未知时返回""
        ///</summary>
        public string GetCpuID()
        {
            return GetFirstValue("Win32_Processor", "ProcessorId");
        }

        ///<summary>
        /// 获得硬盘编号，未知时返回""
        ///</summary>
        public string GetHardDiskID()
        {
            return GetFirstValue("Win32_DiskDrive", "SerialNumber");
        }

        private static string GetFirstValue(string className, string propertyName)
        {
            try
            {
                using (var mc = new ManagementClass(className))
                {
                    // Instances are checked in the order WMI returns them. On a machine with two
                    // disks, the serial of the first listed disk with a value is used.
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        object value = mo.Properties[propertyName].Value;
                        if (value != null)
                        {
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when no instance has a value or when WMI throws.
            return "";
        }
    }
}
