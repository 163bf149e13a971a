/*
 * Cached access to one board's setting and context blocks; the tests expect Load to fill the cache
 * from the board, Set and Setting commands to change only the cache, and Save to write it back.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorByCacheCommandHelper : IDisposable
    {
        IDeviceImageProcessorCommandContextHelper Context { get; }

        IDeviceImageProcessorCommandSettingHelper Setting { get; }

        void LoadSetting();

        void SaveSetting();

        void GetSetting(out byte[] data, ProcessStatusHandler progress = null);

        void SetSetting(byte[] data, ProcessStatusHandler progress = null);

        void LoadContext();

        void SaveContext();

        void GetContext(out byte[] data, ProcessStatusHandler progress = null);

        void SetContext(byte[] data, ProcessStatusHandler progress = null);
    }
}
