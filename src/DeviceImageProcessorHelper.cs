/*
 * Public entry point that gives one device three image processor views: direct commands,
 * cache-backed commands and command information. All three are created over the same DeviceManager
 * and device ID, and Dispose disposes them in creation order.
 */
using System;

namespace Gardenor.Otd.Client
{
    public sealed class DeviceImageProcessorHelper : IDisposable
    {
        #region Constructor

        /// <summary>
        /// Throws, so the helper cannot exist without a manager and a device ID.
        /// </summary>
        private DeviceImageProcessorHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorHelper(DeviceManager dm, DeviceID deviceID)
        {
            DirectCommand = new DeviceImageProcessorDirectCommandHelper(dm, deviceID);
            ByCacheCommand = new DeviceImageProcessorByCacheCommandHelper(dm, deviceID);
            CommandInformation = new DeviceImageProcessorCommandInformationHelper(dm, deviceID);
        }

        public void Dispose()
        {
            DirectCommand.Dispose();
            ByCacheCommand.Dispose();
            CommandInformation.Dispose();
        }

        #endregion


        #region Property

        public IDeviceImageProcessorDirectCommandHelper DirectCommand { get; private set; }

        public IDeviceImageProcessorByCacheCommandHelper ByCacheCommand { get; private set; }

        public IDeviceImageProcessorCommandInformationHelper CommandInformation { get; private set; }

        #endregion
    }
}
