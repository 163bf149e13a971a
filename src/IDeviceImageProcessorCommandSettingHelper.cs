/*
 * Get and Set pairs for the setting fields named in CommandIDSetting, each taking an optional
 * progress callback that defaults to null. Values come typed: a byte for exposure, ushorts for
 * start row and the left and right edge, raw bytes for camera quality and bools for the flags,
 * while the void pair carries no value. The example and tests use this one interface both for
 * direct commands and for commands on the cached setting block, reached through
 * DirectCommand.Setting and ByCacheCommand.Setting.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorCommandSettingHelper : IDisposable
    {
        void GetVoid(ProcessStatusHandler progress = null);

        void SetVoid(ProcessStatusHandler progress = null);

        void GetStartRow(out ushort startRow, ProcessStatusHandler progress = null);

        void SetStartRow(ushort startRow, ProcessStatusHandler progress = null);

        void GetExposure(out byte exposure, ProcessStatusHandler progress = null);

        void SetExposure(byte exposure, ProcessStatusHandler progress = null);

        void GetAutoExposure(out bool isAutoExposure, ProcessStatusHandler progress = null);

        void SetAutoExposure(bool isAutoExposure, ProcessStatusHandler progress = null);

        void GetEdge(out ushort left, out ushort right, ProcessStatusHandler progress = null);

        void SetEdge(ushort left, ushort right, ProcessStatusHandler progress = null);

        void GetAutoActivePosition(out bool isAutoActivePosition, ProcessStatusHandler progress = null);

        void SetAutoActivePosition(bool isAutoActivePosition, ProcessStatusHandler progress = null);

        void GetCameraQuality(out byte[] cameraQuality, ProcessStatusHandler progress = null);

        void SetCameraQuality(byte[] cameraQuality, ProcessStatusHandler progress = null);

        void GetCameraQualityEffect(out bool isCameraQualityEffect, ProcessStatusHandler progress = null);

        void SetCameraQualityEffect(bool isCameraQualityEffect, ProcessStatusHandler progress = null);
    }
}
