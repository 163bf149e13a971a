/*
 * One board's link: DeviceManager keys connections by DeviceID, asks each for a command's offset
 * and size, runs get and set commands with that information and reads or writes whole memory
 * blocks.
 */
namespace Gardenor.Otd.Client
{
    public interface IDeviceConnection
    {
        DeviceID DeviceID { get; }

        ImageProcessorCommandInformation GetCommandInformation(ushort commandID);

        byte[] GetCommand(ImageProcessorCommandInformation commandInformation);

        void SetCommand(ImageProcessorCommandInformation commandInformation, byte[] data);

        byte[] Read(DeviceMemory memory);

        void Write(DeviceMemory memory, byte[] data);
    }
}
