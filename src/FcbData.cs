/*
 * Holds one FCB's parameter and setting bytes; Default returns a fresh instance with both null.
 */
namespace Gardenor.Otd.Client
{
    public class FcbData
    {
        public byte[] Parameter;

        public byte[] Setting;

        public static FcbData Default
        {
            get { return new FcbData(); }
        }
    }
}
