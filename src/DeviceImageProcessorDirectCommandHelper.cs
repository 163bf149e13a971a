/*
 * Builds and exposes the direct-command context and setting helpers for one device, both over the
 * same manager and ID, and disposes both when disposed. Its Context and Setting use the same
 * interface types as the cache-backed helper, so the same calling code can work with either.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorDirectCommandHelper : IDeviceImageProcessorDirectCommandHelper
    {
        #region Constructor

        private DeviceImageProcessorDirectCommandHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorDirectCommandHelper(DeviceManager dm, DeviceID deviceID)
        {
            Context = new DeviceImageProcessorDirectCommandContextHelper(dm, deviceID);
            Setting = new DeviceImageProcessorDirectCommandSettingHelper(dm, deviceID);
        }

        public void Dispose()
        {
            Context.Dispose();
            Setting.Dispose();
        }

        #endregion


        #region IDeviceImageProcessorDirectCommandHelper の実装

        public IDeviceImageProcessorCommandContextHelper Context { get; private set; }

        public IDeviceImageProcessorCommandSettingHelper Setting { get; private set; }

        #endregion
    }
}
