// Stand-in for one FCB or CCB board on the bus: it holds the board's memories as byte arrays and
// answers the image processor's commands from its own command table, so that the library runs
// on a machine without the boards.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardenor.Otd.Client.Stubs
{
    public class StubBoard : IDeviceConnection
    {
        // get command, set command, offset in the setting block, size, minimum, maximum
        private static readonly ushort[][] fields =
        {
            new ushort[] { (ushort)CommandIDSetting.GET_VOID, (ushort)CommandIDSetting.SET_VOID, 0, 0, 0, 0 },
            new ushort[] { (ushort)CommandIDSetting.GET_START_ROW, (ushort)CommandIDSetting.SET_START_ROW, 0, 2, 0, 1079 },
            new ushort[] { (ushort)CommandIDSetting.GET_EXPOSURE, (ushort)CommandIDSetting.SET_EXPOSURE, 2, 1, 0, 255 },
            new ushort[] { (ushort)CommandIDSetting.GET_IS_AUTO_EXPOSURE, (ushort)CommandIDSetting.SET_IS_AUTO_EXPOSURE, 3, 1, 0, 1 },
            new ushort[] { (ushort)CommandIDSetting.GET_EDGE, (ushort)CommandIDSetting.SET_EDGE, 4, 4, 0, 1919 },
            new ushort[] { (ushort)CommandIDSetting.GET_IS_AUTO_ACTIVE_POSITION, (ushort)CommandIDSetting.SET_IS_AUTO_ACTIVE_POSITION, 8, 1, 0, 1 },
            new ushort[] { (ushort)CommandIDSetting.GET_CAMERA_QUALITY, (ushort)CommandIDSetting.SET_CAMERA_QUALITY, 9, 16, 0, 255 },
            new ushort[] { (ushort)CommandIDSetting.GET_IS_CAMERA_QUALITY_EFFECT, (ushort)CommandIDSetting.SET_IS_CAMERA_QUALITY_EFFECT, 25, 1, 0, 1 },
        };

        // information command and the get command of the field it describes
        private static readonly Dictionary<ushort, ushort> informationFields = new Dictionary<ushort, ushort>
        {
            { (ushort)CommandIDSettingInformation.GET_CAMERA_QUALITY, (ushort)CommandIDSetting.GET_CAMERA_QUALITY },
            { (ushort)CommandIDSettingInformation.GET_IS_CAMERA_QUALITY_EFFECT, (ushort)CommandIDSetting.GET_IS_CAMERA_QUALITY_EFFECT },
        };

        private readonly Dictionary<DeviceMemory, byte[]> memories;

        public StubBoard(DeviceUsageType usageType, byte number)
        {
            DeviceID = new DeviceID(usageType, number);
            memories = new Dictionary<DeviceMemory, byte[]>
            {
                { DeviceMemory.ImageProcessorSetting, Enumerable.Repeat(number, 32).ToArray() },
                { DeviceMemory.ImageProcessorContext, Enumerable.Repeat((byte)(number + 0x80), 16).ToArray() },
                { DeviceMemory.Parameter, Enumerable.Repeat((byte)(number + 0x40), 16).ToArray() },
            };
        }

        public DeviceID DeviceID { get; private set; }

        public ImageProcessorCommandInformation GetCommandInformation(ushort commandID)
        {
            if (informationFields.ContainsKey(commandID))
                return new ImageProcessorCommandInformation(commandID, 0, 6);
            var field = Field(commandID);
            return new ImageProcessorCommandInformation(commandID, field[2], field[3]);
        }

        public byte[] GetCommand(ImageProcessorCommandInformation commandInformation)
        {
            ushort described;
            if (informationFields.TryGetValue(commandInformation.CommandID, out described))
                return Field(described).Skip(3).SelectMany(BitConverter.GetBytes).ToArray();
            var field = Field(commandInformation.CommandID);
            return memories[DeviceMemory.ImageProcessorSetting].Skip(field[2]).Take(field[3]).ToArray();
        }

        public void SetCommand(ImageProcessorCommandInformation commandInformation, byte[] data)
        {
            var field = Field(commandInformation.CommandID);
            Array.Copy(data, 0, memories[DeviceMemory.ImageProcessorSetting], field[2], field[3]);
        }

        public byte[] Read(DeviceMemory memory)
        {
            return (byte[])memories[memory].Clone();
        }

        public void Write(DeviceMemory memory, byte[] data)
        {
            memories[memory] = (byte[])data.Clone();
        }

        private static ushort[] Field(ushort commandID)
        {
            return fields.Single(field => field[0] == commandID || field[1] == commandID);
        }
    }
}
