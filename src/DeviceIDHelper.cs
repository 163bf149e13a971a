/*
 * Reverses DeviceID's packing by shifting the high byte back out, so 0x0103 gives CCB, and filters
 * IDs by that type, keeping their input order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Gardenor.Otd.Client
{
    public static class DeviceIDHelper
    {
        public static DeviceUsageType GetDeviceUsageType(DeviceID deviceID)
        {
            return (DeviceUsageType)(deviceID.Value >> 8);
        }

        public static List<DeviceID> FilterDeviceID(DeviceUsageType usageType, IEnumerable<DeviceID> deviceIDCollection)
        {
            return deviceIDCollection.Where(id => GetDeviceUsageType(id) == usageType).ToList();
        }
    }
}
