/*
 * Board memory areas read and written whole; DeviceManager caches the first two.
 */
namespace Gardenor.Otd.Client
{
    public enum DeviceMemory
    {
        ImageProcessorSetting,
        ImageProcessorContext,
        Parameter,
    }
}
