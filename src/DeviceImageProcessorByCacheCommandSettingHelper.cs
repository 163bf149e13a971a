/*
 * Reads and writes single image processor settings for one device through DeviceManager's cache
 * command calls, converting each value to and from the byte layout of its command ID. Getters send
 * a GET command and, except for the void and camera quality ones, decode the returned bytes.
 * Setters encode their argument and send the matching SET command. When a progress callback is
 * given, it is called once with (1, 1) after the DeviceManager call returns, so an exception from
 * that call reports no progress.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorByCacheCommandSettingHelper : IDeviceImageProcessorCommandSettingHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws to block construction without a manager and device ID.
        /// </summary>
        private DeviceImageProcessorByCacheCommandSettingHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorByCacheCommandSettingHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;
        }

        public void Dispose()
        { }

        #endregion


        #region IDeviceImageProcessorCommandSettingHelper の実装

        public void GetVoid(ProcessStatusHandler progress = null)
        {
            byte[] dummy;
            // The returned bytes are not used; the variable exists only because the call needs an
            // out argument.
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_VOID, out dummy);
            if (progress != null)
                progress(1, 1);
        }

        public void SetVoid(ProcessStatusHandler progress = null)
        {
            // SET_VOID carries no payload, so null is passed as the data.
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_VOID, null);
            if (progress != null)
                progress(1, 1);
        }

        public void GetStartRow(out ushort startRow, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_START_ROW, out data);

            // Decodes the first two bytes in the platform byte order used by BitConverter; a reply
            // of fewer than two bytes makes the conversion throw.
            startRow = BitConverter.ToUInt16(data, 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetStartRow(ushort startRow, ProcessStatusHandler progress = null)
        {
            // Produces two bytes in platform order; on a little-endian machine, 300 (0x012C)
            // becomes {0x2C, 0x01}.
            var sendData = BitConverter.GetBytes(startRow);
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_START_ROW, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetExposure(out byte exposure, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_EXPOSURE, out data);

            // Only the first byte is used; an empty reply throws IndexOutOfRangeException.
            exposure = data[0];

            if (progress != null)
                progress(1, 1);
        }

        public void SetExposure(byte exposure, ProcessStatusHandler progress = null)
        {
            var sendData = new[] { exposure };
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_EXPOSURE, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetAutoExposure(out bool isAutoExposure, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_IS_AUTO_EXPOSURE, out data);

            // Any nonzero byte reads as true; for example, 0x02 gives true.
            isAutoExposure = (data[0] != 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetAutoExposure(bool isAutoExposure, ProcessStatusHandler progress = null)
        {
            // Writes a single byte: 1 for true and 0 for false.
            var sendData = new[] { isAutoExposure ? (byte)1 : (byte)0 };
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_IS_AUTO_EXPOSURE, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetEdge(out ushort left, out ushort right, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_EDGE, out data);

            // Left comes from bytes 0-1 and right from bytes 2-3, so the reply needs at least four
            // bytes.
            left = BitConverter.ToUInt16(data, 0);
            right = BitConverter.ToUInt16(data, 2);

            if (progress != null)
                progress(1, 1);
        }

        public void SetEdge(ushort left, ushort right, ProcessStatusHandler progress = null)
        {
            var data1 = BitConverter.GetBytes(left);
            var data2 = BitConverter.GetBytes(right);

            // Packs left and then right into four bytes; on a little-endian machine, left 10 and
            // right 20 give {0x0A, 0x00, 0x14, 0x00}.
            var sendData = new byte[data1.Length + data2.Length];

            Array.Copy(data1, 0, sendData, 0, data1.Length);
            Array.Copy(data2, 0, sendData, data1.Length, data2.Length);

            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_EDGE, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetAutoActivePosition(out bool isAutoActivePosition, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_IS_AUTO_ACTIVE_POSITION, out data);

            // Same rule as auto exposure: a nonzero first byte means true.
            isAutoActivePosition = (data[0] != 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetAutoActivePosition(bool isAutoActivePosition, ProcessStatusHandler progress = null)
        {
            var sendData = new[] { isAutoActivePosition ? (byte)1 : (byte)0 };
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_IS_AUTO_ACTIVE_POSITION, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetCameraQuality(out byte[] cameraQuality, ProcessStatusHandler progress = null)
        {
            // The reply array is handed to the caller unchanged, with no length check.
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_CAMERA_QUALITY, out cameraQuality);
            if (progress != null)
                progress(1, 1);
        }

        public void SetCameraQuality(byte[] cameraQuality, ProcessStatusHandler progress = null)
        {
            // Sends a copy, so the array given to DeviceManager is not the caller's own; a null
            // argument throws when Length is read.
            var sendData = new byte[cameraQuality.Length];
            Array.Copy(cameraQuality, sendData, cameraQuality.Length);
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_CAMERA_QUALITY, sendData);
            if (progress != null)
                progress(1, 1);
        }

        public void GetCameraQualityEffect(out bool isCameraQualityEffect, ProcessStatusHandler progress = null)
        {
            byte[] data;
            dm.GetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.GET_IS_CAMERA_QUALITY_EFFECT, out data);

            isCameraQualityEffect = (data[0] != 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetCameraQualityEffect(bool isCameraQualityEffect, ProcessStatusHandler progress = null)
        {
            var sendData = new[] { isCameraQualityEffect ? (byte)1 : (byte)0 };
            dm.SetExecuteImageProcessorCommandByCache(deviceID, CommandIDSetting.SET_IS_CAMERA_QUALITY_EFFECT, sendData);
            if (progress != null)
                progress(1, 1);
        }

        #endregion
    }
}
