/*
 * Bundles CCB data and per-FCB data; Default gives a fresh instance with null fields.
 */
namespace Gardenor.Otd.Client
{
    public class DeviceData
    {
        public CcbData CcbData;

        public FcbData[] FcbDataCollection;

        public static DeviceData Default
        {
            get { return new DeviceData(); }
        }
    }
}
