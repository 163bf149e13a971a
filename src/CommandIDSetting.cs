/*
 * Setting command codes sent to a board as ushort values: each GET code is even and its SET
 * partner is the next odd number, all sharing high byte 0x01, from 0x0100 to 0x010F.
 */
namespace Gardenor.Otd.Client
{
    public enum CommandIDSetting : ushort
    {
        GET_VOID = 0x0100,
        SET_VOID = 0x0101,
        GET_START_ROW = 0x0102,
        SET_START_ROW = 0x0103,
        GET_EXPOSURE = 0x0104,
        SET_EXPOSURE = 0x0105,
        GET_IS_AUTO_EXPOSURE = 0x0106,
        SET_IS_AUTO_EXPOSURE = 0x0107,
        GET_EDGE = 0x0108,
        SET_EDGE = 0x0109,
        GET_IS_AUTO_ACTIVE_POSITION = 0x010A,
        SET_IS_AUTO_ACTIVE_POSITION = 0x010B,
        GET_CAMERA_QUALITY = 0x010C,
        SET_CAMERA_QUALITY = 0x010D,
        GET_IS_CAMERA_QUALITY_EFFECT = 0x010E,
        SET_IS_CAMERA_QUALITY_EFFECT = 0x010F,
    }
}
