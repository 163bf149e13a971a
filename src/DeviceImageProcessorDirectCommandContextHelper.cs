/*
 * Context helper for direct commands, holding the manager and board ID it was built with; the
 * interface it implements adds nothing to IDisposable, and Dispose does nothing.
 */
using System;

namespace Gardenor.Otd.Client
{
    internal class DeviceImageProcessorDirectCommandContextHelper : IDeviceImageProcessorCommandContextHelper
    {
        private readonly DeviceManager dm;
        private readonly DeviceID deviceID;

        #region Constructor

        /// <summary>
        /// Calling this throws ArgumentException, so instances come from the two-argument
        /// constructor.
        /// </summary>
        private DeviceImageProcessorDirectCommandContextHelper()
        {
            throw new ArgumentException();
        }

        public DeviceImageProcessorDirectCommandContextHelper(DeviceManager dm, DeviceID deviceID)
        {
            this.dm = dm;
            this.deviceID = deviceID;
        }

        public void Dispose()
        { }

        #endregion
    }
}
