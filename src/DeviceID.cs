/*
 * Packs a usage type and board number into one ushort, type in the high byte: CCB (1) number 3
 * gives 0x0103.
 */
namespace Gardenor.Otd.Client
{
    public struct DeviceID
    {
        #region Constructor

        public DeviceID(DeviceUsageType usageType, byte number)
        {
            Value = (ushort)((int)usageType << 8 | number);
        }

        #endregion


        #region Property

        public ushort Value { get; private set; }

        #endregion
    }
}
