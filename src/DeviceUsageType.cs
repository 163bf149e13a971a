/*
 * FCB is 0 and CCB is 1; these values become DeviceID's high byte.
 */
namespace Gardenor.Otd.Client
{
    public enum DeviceUsageType
    {
        FCB,
        CCB,
    }
}
