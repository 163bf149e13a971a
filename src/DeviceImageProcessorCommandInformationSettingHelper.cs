/*
 * Fetches field information for device settings. It looks up the command information for a
 * CommandIDSettingInformation ID, runs that command through DeviceManager with no progress
 * callback, and parses the reply with FieldInformation.FromBytes.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorCommandInformationSettingHelper : IDeviceImageProcessorCommandInformationSettingHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Throws to block construction without a manager and device ID.
        /// </summary>
        private DeviceImageProcessorCommandInformationSettingHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorCommandInformationSettingHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;
        }

        public void Dispose()
        { }

        #endregion


        #region IDeviceImageProcessorCommandInformationSettingHelper の実装

        public FieldInformation CameraQuality()
        {
            // Uses the CommandIDSettingInformation ID rather than the CommandIDSetting one that
            // the setting helpers use; the whole reply goes to FieldInformation.FromBytes.
            var commandInformation = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSettingInformation.GET_CAMERA_QUALITY);
            byte[] data;
            dm.ImageProcessorGetCommand(deviceID, commandInformation, out data, null);

            return FieldInformation.FromBytes(data);
        }

        public FieldInformation IsCameraQualityEffect()
        {
            var commandInformation = dm.GetImageProcessorCommandInformation(deviceID, CommandIDSettingInformation.GET_IS_CAMERA_QUALITY_EFFECT);
            byte[] data;
            dm.ImageProcessorGetCommand(deviceID, commandInformation, out data, null);

            return FieldInformation.FromBytes(data);
        }

        #endregion
    }
}
