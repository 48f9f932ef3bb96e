using System.Collections.Generic;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDevicesController
{
    /// <summary>
    /// Knows the device classes of this driver.
    /// </summary>
    public class DeviceFactory
    {
        /// <summary>
        /// Names of the device classes this driver has (every non-abstract YapDigiAbstractDevice).
        /// </summary>
        public List<string> GetSupportedDeviceTypes()
        {
            List<string> result = new List<string>();
            foreach (System.Type type in typeof(YapDigiAbstractDevice).Assembly.GetTypes())
            {
                if (!type.IsAbstract && type.IsSubclassOf(typeof(YapDigiAbstractDevice)))
                    result.Add(type.Name);
            }
            return result;
        }
    }
}
