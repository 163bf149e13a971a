/*
 * Disposable marker with no members of its own beyond IDisposable.
 */
using System;

namespace Gardenor.Otd.Client
{
    public interface IDeviceImageProcessorCommandContextHelper : IDisposable
    {
    }
}
