/*
 * xUnit tests over a manager with one CCB board (number 3) and two FCB boards (1 and 2), rebuilt
 * for every test because xUnit creates a new class instance per fact. They check that direct
 * commands reach board memory, that command information matches field sizes, that setting and
 * context caches reach a board only on save, and that the storage helper loads, saves, refuses
 * malformed data and round-trips one board's setting block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardenor.Otd.Client;
using Gardenor.Otd.Client.Stubs;
using Xunit;

public class DeviceHelperTests
{
    private readonly StubBoard ccb = new StubBoard(DeviceUsageType.CCB, 3);
    private readonly StubBoard fcb1 = new StubBoard(DeviceUsageType.FCB, 1);
    private readonly StubBoard fcb2 = new StubBoard(DeviceUsageType.FCB, 2);
    private readonly DeviceManager dm;
    private readonly DeviceImageProcessorHelper helper;
    private readonly DeviceStorageHelper storage;

    public DeviceHelperTests()
    {
        dm = new DeviceManager(new[] { ccb, fcb1, fcb2 });
        helper = new DeviceImageProcessorHelper(dm, fcb1.DeviceID);
        storage = new DeviceStorageHelper(dm);
    }

    [Fact]
    public void DirectCommandsReachTheBoard()
    {
        // Sixteen bytes 10 to 25, matching the 16-byte camera quality field in StubBoard's table.
        var quality = Enumerable.Range(10, 16).Select(i => (byte)i).ToArray();
        helper.DirectCommand.Setting.SetStartRow(300);
        helper.DirectCommand.Setting.SetExposure(77);
        helper.DirectCommand.Setting.SetEdge(12, 1800);
        helper.DirectCommand.Setting.SetCameraQuality(quality);

        // A separate helper on the same board reads back, so the check does not depend on state
        // kept by the first helper.
        var other = new DeviceImageProcessorHelper(dm, fcb1.DeviceID).DirectCommand.Setting;
        other.GetStartRow(out var startRow);
        other.GetExposure(out var exposure);
        other.GetEdge(out var left, out var right);
        other.GetCameraQuality(out var readQuality);
        Assert.Equal((300, 77, 12, 1800), (startRow, exposure, left, right));
        Assert.Equal(quality, readQuality);

        var second = new DeviceImageProcessorHelper(dm, fcb2.DeviceID).DirectCommand.Setting;
        second.GetStartRow(out startRow);
        second.GetExposure(out exposure);
        // fcb2's setting block starts as 32 bytes of 2, so the two-byte start row at offset 0
        // reads 0x0202 and the exposure byte at offset 2 reads 2: writes to fcb1 left fcb2 alone.
        Assert.Equal((0x0202, 2), (startRow, exposure));
    }

    [Fact]
    public void CommandInformationDescribesTheField()
    {
        helper.DirectCommand.Setting.GetCameraQuality(out var quality);

        // StubBoard reports the camera quality field as 16 bytes, so Size is expected to equal the
        // length of the value read directly.
        Assert.Equal(quality.Length, helper.CommandInformation.Setting.CameraQuality().Size);
        Assert.Equal(1, helper.CommandInformation.Setting.IsCameraQualityEffect().Size);
    }

    [Fact]
    public void SettingCacheReachesTheBoardOnSave()
    {
        var block = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
        helper.ByCacheCommand.SetSetting(block);
        helper.ByCacheCommand.GetSetting(out var cached);
        Assert.Equal(block, cached);
        // No LoadSetting came first, and fcb1 still holds its initial 32 bytes of 1, so the board
        // differs from the cached 0 to 31 until SaveSetting.
        Assert.NotEqual(block, fcb1.Read(DeviceMemory.ImageProcessorSetting));

        helper.ByCacheCommand.SaveSetting();
        Assert.Equal(block, fcb1.Read(DeviceMemory.ImageProcessorSetting));
    }

    [Fact]
    public void CachedSettingCommandsChangeTheBoardOnlyOnSave()
    {
        var cache = helper.ByCacheCommand;
        cache.LoadSetting();
        cache.GetSetting(out var before);
        cache.Setting.SetExposure(9);
        cache.Setting.SetEdge(10, 20);

        cache.Setting.GetExposure(out var exposure);
        cache.Setting.GetEdge(out var left, out var right);
        cache.GetSetting(out var after);
        Assert.Equal((9, 10, 20), (exposure, left, right));
        Assert.NotEqual(before, after);
        // fcb1's exposure byte at offset 2 starts as 1 and is expected to stay 1 until
        // SaveSetting.
        helper.DirectCommand.Setting.GetExposure(out exposure);
        Assert.Equal(1, exposure);

        cache.SaveSetting();
        helper.DirectCommand.Setting.GetExposure(out exposure);
        Assert.Equal(9, exposure);
    }

    [Fact]
    public void CachedVoidLeavesTheCache()
    {
        helper.ByCacheCommand.LoadSetting();
        helper.ByCacheCommand.GetSetting(out var before);
        // The void field has size 0, so setting and getting it through the cache are expected to
        // leave every cached byte as it was.
        helper.ByCacheCommand.Setting.SetVoid();
        helper.ByCacheCommand.Setting.GetVoid();
        helper.ByCacheCommand.GetSetting(out var after);
        Assert.Equal(before, after);
    }

    [Fact]
    public void ContextCacheIsTheBoardsContext()
    {
        var context = Enumerable.Repeat((byte)0x5A, 16).ToArray();
        helper.ByCacheCommand.SetContext(context);
        helper.ByCacheCommand.SaveContext();
        Assert.Equal(context, fcb1.Read(DeviceMemory.ImageProcessorContext));

        var second = new DeviceImageProcessorHelper(dm, fcb2.DeviceID).ByCacheCommand;
        second.LoadContext();
        second.GetContext(out var loaded);
        Assert.Equal(fcb2.Read(DeviceMemory.ImageProcessorContext), loaded);
        // fcb2's context starts as 16 bytes of 2 + 0x80 = 0x82 and its setting as 32 bytes of 2,
        // so this tells the context load apart from a setting load.
        Assert.NotEqual(fcb2.Read(DeviceMemory.ImageProcessorSetting), loaded);
    }

    [Fact]
    public void LoadDeviceDataReadsEveryBoard()
    {
        var reported = new List<(int, int)>();
        var data = storage.LoadDeviceData((current, max) => reported.Add((current, max)));

        // FCB entries are expected in the order the boards were given to the manager, with the CCB
        // only in CcbData.
        Assert.Equal(fcb1.Read(DeviceMemory.Parameter), data.FcbDataCollection[0].Parameter);
        Assert.Equal(fcb1.Read(DeviceMemory.ImageProcessorSetting), data.FcbDataCollection[0].Setting);
        Assert.Equal(fcb2.Read(DeviceMemory.Parameter), data.FcbDataCollection[1].Parameter);
        Assert.Equal(fcb2.Read(DeviceMemory.ImageProcessorSetting), data.FcbDataCollection[1].Setting);
        Assert.Equal(2, data.FcbDataCollection.Length);
        Assert.Equal(ccb.Read(DeviceMemory.Parameter), data.CcbData.Parameter);
        Assert.Equal(new[] { (200, 600), (400, 600) }, reported);
    }

    [Fact]
    public void SaveDeviceDataWritesEveryBoard()
    {
        var data = storage.LoadDeviceData(null);
        data.CcbData.Parameter = new byte[] { 1, 2 };
        data.FcbDataCollection[1].Parameter = new byte[] { 3, 4 };
        // Setting index 2 is the exposure byte (offset 2, size 1), so after saving, a direct read
        // of fcb2 is expected to give 99.
        data.FcbDataCollection[1].Setting[2] = 99;

        storage.SaveDeviceData(data, null);

        Assert.Equal(new byte[] { 1, 2 }, ccb.Read(DeviceMemory.Parameter));
        Assert.Equal(new byte[] { 3, 4 }, fcb2.Read(DeviceMemory.Parameter));
        new DeviceImageProcessorHelper(dm, fcb2.DeviceID).DirectCommand.Setting.GetExposure(out var exposure);
        Assert.Equal(99, exposure);
    }

    [Fact]
    public void SaveDeviceDataRefusesMalformedData()
    {
        var noCcb = storage.LoadDeviceData(null);
        noCcb.CcbData = null;
        var oneFcb = storage.LoadDeviceData(null);
        oneFcb.FcbDataCollection = oneFcb.FcbDataCollection.Take(1).ToArray();
        var noSetting = storage.LoadDeviceData(null);
        noSetting.FcbDataCollection[1].Setting = null;

        foreach (var data in new[] { noCcb, oneFcb, noSetting })
            Assert.Throws<ArgumentException>(() => storage.SaveDeviceData(data, null));
        // fcb1's parameters start as 16 bytes of 1 + 0x40 = 0x41; finding them unchanged shows no
        // refused save wrote to fcb1.
        Assert.Equal(Enumerable.Repeat((byte)0x41, 16), fcb1.Read(DeviceMemory.Parameter));
    }

    [Fact]
    public void SaveSettingThenLoadSettingGivesTheBlock()
    {
        var block = Enumerable.Range(0, 32).Select(i => (byte)(i * 3)).ToArray();
        var untouched = fcb2.Read(DeviceMemory.ImageProcessorSetting);

        storage.SaveSetting(fcb1.DeviceID, block, null);
        storage.LoadSetting(fcb1.DeviceID, out var loaded, null);

        Assert.Equal(block, loaded);
        // fcb2's block unchanged shows the save went only to the board named by fcb1's ID.
        Assert.Equal(untouched, fcb2.Read(DeviceMemory.ImageProcessorSetting));
    }
}
