/*
 * Collects and restores the stored state of the devices known to a DeviceManager. LoadDeviceData
 * walks the device IDs, reading parameters and settings for each FCB device and parameters for the
 * CCB device. SaveDeviceData validates a DeviceData, writes the CCB parameters, then writes each
 * FCB's parameters and setting. Both give each FCB device a 200-unit slice of progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardenor.Otd.Client
{
    public class DeviceStorageHelper : IDisposable
    {
        private readonly DeviceManager dm;


        #region Constructor

        public DeviceStorageHelper(DeviceManager dm)
        {
            this.dm = dm;
        }

        #endregion


        public DeviceData LoadDeviceData(ProcessStatusHandler progress)
        {
            var deviceData = DeviceData.Default;
            var currentProgress = 0;
            var maxProgress = dm.DeviceIDCollection.Count() * 200;

            var fcbDataCollection = new List<FcbData>();
            foreach (var item in dm.DeviceIDCollection)
            {
                switch (DeviceIDHelper.GetDeviceUsageType(item))
                {
                    case DeviceUsageType.FCB:
                        var fdata = FcbData.Default;
                        fdata.Parameter = dm.GetFcbParameters(item);
                        dm.GetSetting(item, out fdata.Setting, (currentValue, maxValue) =>
                        {
                            if (progress != null)
                                progress(currentProgress + currentValue * 200 / maxValue, maxProgress);
                        });
                        currentProgress += 200;
                        fcbDataCollection.Add(fdata);
                        break;
                    case DeviceUsageType.CCB:
                        // A CCB device replaces CcbData with fresh defaults before its parameters
                        // are read; if there are several CCB IDs, the last one wins.
                        deviceData.CcbData = CcbData.Default;
                        deviceData.CcbData.Parameter = dm.GetCcbParameters();
                        break;
                }
            }
            // FCB entries keep the order their IDs had in DeviceIDCollection.
            deviceData.FcbDataCollection = fcbDataCollection.ToArray();

            return deviceData;
        }

        public void SaveDeviceData(DeviceData dd, ProcessStatusHandler progress)
        {
            // All checks run before any write, so invalid input throws ArgumentException without
            // touching a device.
            if (dd == null || dd.CcbData == null || dd.FcbDataCollection == null)
            {
                throw new ArgumentException();
            }

            var deviceIDList = DeviceIDHelper.FilterDeviceID(DeviceUsageType.FCB, dm.DeviceIDCollection);
            // FCB entries pair with FCB device IDs by position, so the array needs exactly one
            // entry per FCB ID, in the order FilterDeviceID returns them.
            if (dd.FcbDataCollection.Length != deviceIDList.Count)
            {
                throw new ArgumentException();
            }

            for (var i = 0; i < dd.FcbDataCollection.Length; i++)
            {
                if (dd.FcbDataCollection[i].Setting == null)
                {
                    throw new ArgumentException();
                }
            }

            var currentProgress = 0;
            var maxProgress = dd.FcbDataCollection.Length * 200;
            dm.SetCcbParameters(dd.CcbData.Parameter);
            for (var i = 0; i < deviceIDList.Count; i++)
            {
                dm.SetFcbParameters(deviceIDList[i], dd.FcbDataCollection[i].Parameter);
                // The setting goes into the device's cache first and is then committed with
                // CacheSaveToImageProcessorSetting; progress covers only the cache transfer.
                dm.SetCacheOfImageProcessorSetting(deviceIDList[i], dd.FcbDataCollection[i].Setting, (currentValue, maxValue) =>
                {
                    if (progress != null)
                        progress(currentProgress + currentValue * 200 / maxValue, maxProgress);
                });

                dm.CacheSaveToImageProcessorSetting(deviceIDList[i]);
                currentProgress += 200;
            }
        }

        /// <summary>
        /// A thin pass-through to DeviceManager's GetSetting for a single device.
        /// </summary>
        public void LoadSetting(DeviceID deviceID, out byte[] setting, ProcessStatusHandler progress)
        {
            dm.GetSetting(deviceID, out setting, progress);
        }

        public void SaveSetting(DeviceID deviceID, byte[] setting, ProcessStatusHandler progress)
        {
            dm.SetSetting(deviceID, setting, progress);
        }

        public void Dispose()
        {
        }
    }
}
