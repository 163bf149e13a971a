/*
 * Routes board operations to the IDeviceConnection registered under a DeviceID and keeps per-board
 * copies of the setting and context memory. Command methods send a command's ushort code to the
 * board; cache methods move whole blocks between a board and the caches dictionary, while the
 * by-cache command methods read or patch one field of the cached setting block. Storage methods
 * read and write setting and parameter memory directly, bypassing the caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardenor.Otd.Client
{
    public class DeviceManager
    {
        /// <summary>
        /// Board calls look the board up here; an ID that was never registered throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<DeviceID, IDeviceConnection> connections;
        /// <summary>
        /// Cached blocks per board and memory area; an entry appears only after CacheLoad or
        /// SetCache, and reading, saving or patching before that throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<(DeviceID, DeviceMemory), byte[]> caches = new Dictionary<(DeviceID, DeviceMemory), byte[]>();

        #region Constructor

        public DeviceManager(IEnumerable<IDeviceConnection> connections)
        {
            // ToDictionary throws ArgumentException when two connections report the same DeviceID;
            // since DeviceID is a struct, IDs built from the same type and number are equal keys.
            this.connections = connections.ToDictionary(connection => connection.DeviceID);
        }

        #endregion


        #region Property

        public IEnumerable<DeviceID> DeviceIDCollection
        {
            get { return connections.Keys; }
        }

        #endregion


        #region Command

        /// <summary>
        /// Both overloads cast the enum to its ushort code and ask the board itself for the
        /// command's offset and size.
        /// </summary>
        public ImageProcessorCommandInformation GetImageProcessorCommandInformation(DeviceID deviceID, CommandIDSetting commandID)
        {
            return connections[deviceID].GetCommandInformation((ushort)commandID);
        }

        public ImageProcessorCommandInformation GetImageProcessorCommandInformation(DeviceID deviceID, CommandIDSettingInformation commandID)
        {
            return connections[deviceID].GetCommandInformation((ushort)commandID);
        }

        /// <summary>
        /// Here and in each other method taking a callback, a non-null callback is called once with
        /// (1, 1) after the work is done; null is skipped.
        /// </summary>
        public void ImageProcessorGetCommand(DeviceID deviceID, ImageProcessorCommandInformation commandInformation, out byte[] data, ProcessStatusHandler progress)
        {
            data = connections[deviceID].GetCommand(commandInformation);
            if (progress != null)
                progress(1, 1);
        }

        public void ImageProcessorSetCommand(DeviceID deviceID, ImageProcessorCommandInformation commandInformation, byte[] data, ProcessStatusHandler progress)
        {
            connections[deviceID].SetCommand(commandInformation, data);
            if (progress != null)
                progress(1, 1);
        }

        #endregion


        #region Cache

        public void CacheLoadFromImageProcessorSetting(DeviceID deviceID)
        {
            CacheLoad(deviceID, DeviceMemory.ImageProcessorSetting);
        }

        public void CacheSaveToImageProcessorSetting(DeviceID deviceID)
        {
            CacheSave(deviceID, DeviceMemory.ImageProcessorSetting);
        }

        public void GetCacheOfImageProcessorSetting(DeviceID deviceID, out byte[] data, ProcessStatusHandler progress)
        {
            GetCache(deviceID, DeviceMemory.ImageProcessorSetting, out data, progress);
        }

        public void SetCacheOfImageProcessorSetting(DeviceID deviceID, byte[] data, ProcessStatusHandler progress)
        {
            SetCache(deviceID, DeviceMemory.ImageProcessorSetting, data, progress);
        }

        public void CacheLoadFromImageProcessorContext(DeviceID deviceID)
        {
            CacheLoad(deviceID, DeviceMemory.ImageProcessorContext);
        }

        public void CacheSaveToImageProcessorContext(DeviceID deviceID)
        {
            CacheSave(deviceID, DeviceMemory.ImageProcessorContext);
        }

        public void GetCacheOfImageProcessorContext(DeviceID deviceID, out byte[] data, ProcessStatusHandler progress)
        {
            GetCache(deviceID, DeviceMemory.ImageProcessorContext, out data, progress);
        }

        public void SetCacheOfImageProcessorContext(DeviceID deviceID, byte[] data, ProcessStatusHandler progress)
        {
            SetCache(deviceID, DeviceMemory.ImageProcessorContext, data, progress);
        }

        /// <summary>
        /// Takes the field's offset and size from the board, not from the cache, and copies that
        /// slice of the cached setting block into a new array: offset 4 and size 4 give cache bytes
        /// 4 to 7. Only the setting cache is used.
        /// </summary>
        public void GetExecuteImageProcessorCommandByCache(DeviceID deviceID, CommandIDSetting commandID, out byte[] data)
        {
            var commandInfo = GetImageProcessorCommandInformation(deviceID, commandID);
            data = new byte[commandInfo.DataSize];
            Array.Copy(caches[(deviceID, DeviceMemory.ImageProcessorSetting)], commandInfo.Offset, data, 0, commandInfo.DataSize);
        }

        public void SetExecuteImageProcessorCommandByCache(DeviceID deviceID, CommandIDSetting commandID, byte[] data)
        {
            var commandInfo = GetImageProcessorCommandInformation(deviceID, commandID);
            // A zero-size field leaves the cache as it is and data unread; otherwise the first
            // DataSize bytes of data overwrite the cached block in place, and Array.Copy throws
            // ArgumentException if data is shorter. The board changes only on
            // CacheSaveToImageProcessorSetting.
            if (commandInfo.DataSize > 0)
                Array.Copy(data, 0, caches[(deviceID, DeviceMemory.ImageProcessorSetting)], commandInfo.Offset, commandInfo.DataSize);
        }

        private void CacheLoad(DeviceID deviceID, DeviceMemory memory)
        {
            caches[(deviceID, memory)] = connections[deviceID].Read(memory);
        }

        private void CacheSave(DeviceID deviceID, DeviceMemory memory)
        {
            connections[deviceID].Write(memory, caches[(deviceID, memory)]);
        }

        private void GetCache(DeviceID deviceID, DeviceMemory memory, out byte[] data, ProcessStatusHandler progress)
        {
            // Returns a copy, so changes by the caller do not reach the cache.
            data = (byte[])caches[(deviceID, memory)].Clone();
            if (progress != null)
                progress(1, 1);
        }

        private void SetCache(DeviceID deviceID, DeviceMemory memory, byte[] data, ProcessStatusHandler progress)
        {
            // Stores a copy without checking its length; a block too short for a field's offset
            // and size makes later by-cache copies throw.
            caches[(deviceID, memory)] = (byte[])data.Clone();
            if (progress != null)
                progress(1, 1);
        }

        #endregion


        #region Storage

        public void GetSetting(DeviceID deviceID, out byte[] setting, ProcessStatusHandler progress)
        {
            setting = connections[deviceID].Read(DeviceMemory.ImageProcessorSetting);
            if (progress != null)
                progress(1, 1);
        }

        /// <summary>
        /// Writes the board directly; a setting cache loaded earlier keeps the old block, and a
        /// later CacheSaveToImageProcessorSetting would write that block back.
        /// </summary>
        public void SetSetting(DeviceID deviceID, byte[] setting, ProcessStatusHandler progress)
        {
            connections[deviceID].Write(DeviceMemory.ImageProcessorSetting, setting);
            if (progress != null)
                progress(1, 1);
        }

        public byte[] GetFcbParameters(DeviceID deviceID)
        {
            return connections[deviceID].Read(DeviceMemory.Parameter);
        }

        public void SetFcbParameters(DeviceID deviceID, byte[] parameters)
        {
            connections[deviceID].Write(DeviceMemory.Parameter, parameters);
        }

        public byte[] GetCcbParameters()
        {
            return connections[CcbDeviceID].Read(DeviceMemory.Parameter);
        }

        public void SetCcbParameters(byte[] parameters)
        {
            connections[CcbDeviceID].Write(DeviceMemory.Parameter, parameters);
        }

        private DeviceID CcbDeviceID
        {
            // The first CCB in the dictionary's key order; with no CCB registered, indexing the
            // empty list throws ArgumentOutOfRangeException.
            get { return DeviceIDHelper.FilterDeviceID(DeviceUsageType.CCB, DeviceIDCollection)[0]; }
        }

        #endregion
    }
}
