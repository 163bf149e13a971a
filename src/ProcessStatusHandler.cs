/*
 * Progress callback taking current and maximum values; DeviceManager reports (1, 1).
 */
namespace Gardenor.Otd.Client
{
    public delegate void ProcessStatusHandler(int currentValue, int maxValue);
}
