/*
 * Returns size, minimum and maximum for the two camera quality fields.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorCommandInformationSettingHelper : IDisposable
    {
        FieldInformation CameraQuality();

        FieldInformation IsCameraQualityEffect();
    }
}
