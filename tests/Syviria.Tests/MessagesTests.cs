using Google.Protobuf;
using Messages;
using Xunit;

namespace Syviria.Tests;

public class MessagesTests
{
    // A preset is stored as a SyncRecord: both capture rectangles, the display setup it was made on and the
    // perfect presets it bypasses come back from the bytes.
    [Fact]
    public void CapturePresetSurvivesBytesAndBack()
    {
        var preset = new CapturePreset("Subtitles", 10, 900, 1280, 120)
        {
            Id = 7, SecondRectX = -1920, SecondRectY = 40, SecondRectWidth = 640, SecondRectHeight = 80,
            LastSelectedAt = DateTime.Now, EnableAutomaticPausing = false, BypassPpNames = { "YouTube" },
            DisplayConfig = new ItemList
            {
                Items =
                {
                    new Detail { Title = @"\\.\DISPLAY1", Code = "MONITOR\\GSM5B7F", Summary = "LG ULTRAGEAR", ExpiresTicks = -1920, ViewCount = 200,
                        LikeCount = 2560, ShareCount = 1440, IsVerified = true, IsActive = true, Score = 1.25, CreatedTicks = 3200, UpdatedTicks = 1800 },
                },
                Numbers = { 3, 17 },
            },
        };

        var restored = CapturePreset.FromProto(SyncRecord.Parser.ParseFrom(preset.ToProto().ToByteArray()));

        Assert.Equivalent(preset, restored, strict: true);
    }
}
