/*
 * Immutable description of one command: its code, plus the offset and byte size DeviceManager uses
 * to copy the field within the cached setting block; size 0 makes a by-cache set do nothing.
 */
namespace Gardenor.Otd.Client
{
    public class ImageProcessorCommandInformation
    {
        #region Constructor

        public ImageProcessorCommandInformation(ushort commandID, int offset, int dataSize)
        {
            CommandID = commandID;
            Offset = offset;
            DataSize = dataSize;
        }

        #endregion


        #region Property

        public ushort CommandID { get; private set; }

        public int Offset { get; private set; }

        public int DataSize { get; private set; }

        #endregion
    }
}
