/*
 * Holder for CCB parameter bytes; Default returns a fresh instance with Parameter null.
 */
namespace Gardenor.Otd.Client
{
    public class CcbData
    {
        public byte[] Parameter;

        public static CcbData Default
        {
            get { return new CcbData(); }
        }
    }
}
