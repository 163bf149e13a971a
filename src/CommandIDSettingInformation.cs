/*
 * Get-only information command codes, high byte 0x02, kept apart from the 0x01 setting codes.
 */
namespace Gardenor.Otd.Client
{
    public enum CommandIDSettingInformation : ushort
    {
        GET_CAMERA_QUALITY = 0x0200,
        GET_IS_CAMERA_QUALITY_EFFECT = 0x0201,
    }
}
