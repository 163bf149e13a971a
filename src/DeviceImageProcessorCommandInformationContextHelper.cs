/*
 * Holds the device manager and device ID for the context side of the command information helper.
 * Both are needed at construction, and Dispose releases nothing.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorCommandInformationContextHelper : IDeviceImageProcessorCommandInformationContextHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws, so the type is only built with a manager and an ID.
        /// </summary>
        private DeviceImageProcessorCommandInformationContextHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorCommandInformationContextHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;
        }

        public void Dispose()
        { }

        #endregion
    }
}
