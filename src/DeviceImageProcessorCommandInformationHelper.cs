/*
 * Groups the context and setting command information helpers for one device. It keeps no manager
 * or ID of its own, only passes them to the two children, and disposes both when it is disposed.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorCommandInformationHelper : IDeviceImageProcessorCommandInformationHelper
    {
        #region Constructor

        /// <summary>
        /// Throws to block construction without a manager and device ID.
        /// </summary>
        private DeviceImageProcessorCommandInformationHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorCommandInformationHelper(DeviceManager dm, DeviceID deviceID)
        {
            Context = new DeviceImageProcessorCommandInformationContextHelper(dm, deviceID);
            Setting = new DeviceImageProcessorCommandInformationSettingHelper(dm, deviceID);
        }

        public void Dispose()
        {
            Context.Dispose();
            Setting.Dispose();
        }

        #endregion


        #region IDeviceImageProcessorCommandInformationHelper の実装

        public IDeviceImageProcessorCommandInformationContextHelper Context { get; private set; }

        public IDeviceImageProcessorCommandInformationSettingHelper Setting { get; private set; }

        #endregion
    }
}
