/*
 * Pairs a context and a setting information helper under one disposable object.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorCommandInformationHelper : IDisposable
    {
        IDeviceImageProcessorCommandInformationContextHelper Context { get; }

        IDeviceImageProcessorCommandInformationSettingHelper Setting { get; }
    }
}
