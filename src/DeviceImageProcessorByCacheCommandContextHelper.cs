/*
 * Holds the device manager and device ID that the cache-backed command helper passes in. Both are
 * required at construction, and Dispose releases nothing.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal partial class DeviceImageProcessorByCacheCommandContextHelper : IDeviceImageProcessorCommandContextHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws, so the type cannot be built without a manager and an ID.
        /// </summary>
        private DeviceImageProcessorByCacheCommandContextHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorByCacheCommandContextHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;
        }

        public void Dispose()
        { }

        #endregion
    }
}
