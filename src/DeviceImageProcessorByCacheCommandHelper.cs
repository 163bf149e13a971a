/*
 * Routes image processor setting and context operations for one device to DeviceManager's cache
 * methods, always with the device ID fixed at construction. The Load and Save methods take no data
 * and only trigger the cache load or save for their area. The Get and Set methods move raw byte
 * arrays and pass the optional progress callback straight through. The constructor also builds the
 * Context and Setting child helpers over the same manager and ID, and Dispose disposes both.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorByCacheCommandHelper : IDeviceImageProcessorByCacheCommandHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws to block construction without a manager and device ID.
        /// </summary>
        private DeviceImageProcessorByCacheCommandHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorByCacheCommandHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;

            // Both children share this helper's manager and ID, so every call through them targets
            // the same device.
            Context = new DeviceImageProcessorByCacheCommandContextHelper(dm, deviceID);
            Setting = new DeviceImageProcessorByCacheCommandSettingHelper(dm, deviceID);
        }

        public void Dispose()
        {
            // Both were assigned in the constructor, so neither is null here.
            Context.Dispose();
            Setting.Dispose();
        }

        #endregion


        #region IDeviceImageProcessorByCacheCommandHelper の実装

        public IDeviceImageProcessorCommandContextHelper Context { get; private set; }

        public IDeviceImageProcessorCommandSettingHelper Setting { get; private set; }

        public void LoadSetting()
        {
            dm.CacheLoadFromImageProcessorSetting(deviceID);
        }

        public void SaveSetting()
        {
            dm.CacheSaveToImageProcessorSetting(deviceID);
        }

        public void GetSetting(out byte[] data, ProcessStatusHandler progress = null)
        {
            dm.GetCacheOfImageProcessorSetting(deviceID, out data, progress);
        }

        public void SetSetting(byte[] data, ProcessStatusHandler progress = null)
        {
            dm.SetCacheOfImageProcessorSetting(deviceID, data, progress);
        }

        public void LoadContext()
        {
            dm.CacheLoadFromImageProcessorContext(deviceID);
        }

        public void SaveContext()
        {
            dm.CacheSaveToImageProcessorContext(deviceID);
        }

        public void GetContext(out byte[] data, ProcessStatusHandler progress = null)
        {
            dm.GetCacheOfImageProcessorContext(deviceID, out data, progress);
        }

        public void SetContext(byte[] data, ProcessStatusHandler progress = null)
        {
            dm.SetCacheOfImageProcessorContext(deviceID, data, progress);
        }

        #endregion
    }
}
