/*
 * Marker interface that adds nothing to IDisposable.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorCommandInformationContextHelper : IDisposable
    {
    }
}
