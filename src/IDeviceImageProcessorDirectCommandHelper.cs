/*
 * Pairs the context and setting helpers used for commands sent straight to a board.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorDirectCommandHelper : IDisposable
    {
        IDeviceImageProcessorCommandContextHelper Context { get; }

        IDeviceImageProcessorCommandSettingHelper Setting { get; }
    }
}
