/*
 * Reads and writes single image processor settings for one device by running commands on it
 * directly, not through the cache calls. Each method first asks DeviceManager for the command
 * information of its CommandIDSetting ID, then runs ImageProcessorGetCommand or
 * ImageProcessorSetCommand with it. Most setters fill a zeroed buffer of the command's DataSize,
 * so bytes past the encoded value are sent as zero. When a callback is given, it is called with
 * (1, 1) after the command returns; some methods also pass it to DeviceManager and others pass
 * null.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorDirectCommandSettingHelper : IDeviceImageProcessorCommandSettingHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws to block construction without a manager and device ID.
        /// </summary>
        private DeviceImageProcessorDirectCommandSettingHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorDirectCommandSettingHelper(DeviceManager dm, DeviceID deviceID)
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
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_VOID);
            byte[] recvData;
            // Runs GET_VOID and ignores the reply; progress goes to DeviceManager and then gets
            // one more (1, 1) call.
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);
            if (progress != null)
                progress(1, 1);
        }

        public void SetVoid(ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_VOID);
            // The buffer is all zeros and sized by the device's DataSize for SET_VOID; a DataSize
            // of 0 sends an empty array.
            var sendData = new byte[commandInfo.DataSize];
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, progress);
            if (progress != null)
                progress(1, 1);
        }

        public void GetStartRow(out ushort startRow, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_START_ROW);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // Decodes bytes 0-1 in BitConverter's platform byte order; a reply shorter than two
            // bytes throws.
            startRow = BitConverter.ToUInt16(recvData, 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetStartRow(ushort startRow, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_START_ROW);
            // DataSize must be at least 2 or the copy throws. For example, DataSize 4 and start
            // row 300 give {0x2C, 0x01, 0x00, 0x00} on a little-endian machine.
            var sendData = new byte[commandInfo.DataSize];
            Array.Copy(BitConverter.GetBytes(startRow), 0, sendData, 0, 2);
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, null);
            if (progress != null)
                progress(1, 1);
        }

        public void GetExposure(out byte exposure, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_EXPOSURE);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // Only the first reply byte is read; an empty reply throws.
            exposure = recvData[0];

            if (progress != null)
                progress(1, 1);
        }

        public void SetExposure(byte exposure, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_EXPOSURE);
            var sendData = new byte[commandInfo.DataSize];
            // The exposure fills byte 0 and the rest stay zero; a DataSize of 0 makes this index
            // throw.
            sendData[0] = exposure;
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, null);
            if (progress != null)
                progress(1, 1);
        }

        public void GetAutoExposure(out bool isAutoExposure, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_IS_AUTO_EXPOSURE);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // BitConverter.ToBoolean reads one byte and treats any nonzero value as true.
            isAutoExposure = BitConverter.ToBoolean(recvData, 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetAutoExposure(bool isAutoExposure, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_IS_AUTO_EXPOSURE);
            // Sends a one-byte array built here, whatever the DataSize is.
            var sendData = new byte[] { isAutoExposure ? (byte)1 : (byte)0 };
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, progress);
            if (progress != null)
                progress(1, 1);
        }

        public void GetEdge(out ushort left, out ushort right, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_EDGE);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // Left is bytes 0-1 and right is bytes 2-3, so the reply needs at least four bytes.
            left = BitConverter.ToUInt16(recvData, 0);
            right = BitConverter.ToUInt16(recvData, 2);

            if (progress != null)
                progress(1, 1);
        }

        public void SetEdge(ushort left, ushort right, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_EDGE);
            // DataSize must be at least 4 for the two copies. Left 10 and right 20 fill {0x0A,
            // 0x00, 0x14, 0x00} on a little-endian machine, and any later bytes stay zero.
            var sendData = new byte[commandInfo.DataSize];
            Array.Copy(BitConverter.GetBytes(left), 0, sendData, 0, 2);
            Array.Copy(BitConverter.GetBytes(right), 0, sendData, 2, 2);
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, null);
            if (progress != null)
                progress(1, 1);
        }

        public void GetAutoActivePosition(out bool isAutoActivePosition, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_IS_AUTO_ACTIVE_POSITION);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // Any nonzero first byte reads as true.
            isAutoActivePosition = BitConverter.ToBoolean(recvData, 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetAutoActivePosition(bool isAutoActivePosition, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_IS_AUTO_ACTIVE_POSITION);
            var sendData = new byte[commandInfo.DataSize];
            // Writes 1 or 0 into byte 0 of the DataSize buffer; the remaining bytes stay zero.
            sendData[0] = isAutoActivePosition ? (byte)1 : (byte)0;
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, null);
            if (progress != null)
                progress(1, 1);
        }

        public void GetCameraQuality(out byte[] cameraQuality, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_CAMERA_QUALITY);
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out cameraQuality, progress);
            if (progress != null)
                progress(1, 1);
        }

        public void SetCameraQuality(byte[] cameraQuality, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_CAMERA_QUALITY);
            // The caller's array is sent as it is, with no copy and no resizing to DataSize.
            dm.ImageProcessorSetCommand(deviceID, commandInfo, cameraQuality, progress);
            if (progress != null)
                progress(1, 1);
        }

        public void GetCameraQualityEffect(out bool isCameraQualityEffect, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.GET_IS_CAMERA_QUALITY_EFFECT);
            byte[] recvData;
            dm.ImageProcessorGetCommand(deviceID, commandInfo, out recvData, progress);

            // Same nonzero test as the other flags, done here by direct comparison.
            isCameraQualityEffect = (recvData[0] != 0);

            if (progress != null)
                progress(1, 1);
        }

        public void SetCameraQualityEffect(bool isCameraQualityEffect, ProcessStatusHandler progress = null)
        {
            var commandInfo = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSetting.SET_IS_CAMERA_QUALITY_EFFECT);
            var sendData = new byte[commandInfo.DataSize];
            // Same layout as the auto active position flag: 1 or 0 in byte 0, with zeros after it.
            sendData[0] = isCameraQualityEffect ? (byte)1 : (byte)0;
            dm.ImageProcessorSetCommand(deviceID, commandInfo, sendData, null);
            if (progress != null)
                progress(1, 1);
        }

        #endregion
    }
}
