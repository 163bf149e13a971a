/*
 * Builds a DeviceManager over three StubBoard connections, one CCB and two FCBs, then works on FCB
 * number 1 through direct commands, a cached setting edit and a field-information query, and
 * finally loads every board's parameters and settings through DeviceStorageHelper and prints them.
 */
using System;
using Gardenor.Otd.Client;
using Gardenor.Otd.Client.Stubs;

var fcb = new StubBoard(DeviceUsageType.FCB, 1);
var dm = new DeviceManager(new[] { new StubBoard(DeviceUsageType.CCB, 3), fcb, new StubBoard(DeviceUsageType.FCB, 2) });

using (var helper = new DeviceImageProcessorHelper(dm, fcb.DeviceID))
{
    helper.DirectCommand.Setting.SetExposure(120);
    helper.DirectCommand.Setting.GetExposure(out var exposure);
    Console.WriteLine($"exposure set directly: {exposure}");

    // The cached edit runs load, change, save in that order; the direct GetEdge afterwards reads
    // the board to show what SaveSetting wrote.
    helper.ByCacheCommand.LoadSetting();
    helper.ByCacheCommand.Setting.SetEdge(16, 1904);
    helper.ByCacheCommand.SaveSetting();
    helper.DirectCommand.Setting.GetEdge(out var left, out var right);
    Console.WriteLine($"edge set through the cache: {left}..{right}");

    var quality = helper.CommandInformation.Setting.CameraQuality();
    Console.WriteLine($"camera quality field: {quality.Size} bytes, {quality.Minimum}..{quality.Maximum}");
}

using (var storage = new DeviceStorageHelper(dm))
{
    var data = storage.LoadDeviceData((current, max) => Console.WriteLine($"loading {current}/{max}"));
    Console.WriteLine($"CCB parameters: {BitConverter.ToString(data.CcbData.Parameter)}");
    foreach (var fcbData in data.FcbDataCollection)
        Console.WriteLine($"FCB setting: {BitConverter.ToString(fcbData.Setting)}");
}
