using Google.Protobuf;
using Messages;
using Xunit;

namespace Syviria.Tests;

public class MessagesTests
{
    // PreferencesManager stores every preference as one ProtoRecord2 (ToByteArray) and reads it back with
    // ProtoRecord2.Parser.ParseFrom; a field left out of writing or reading loses that preference.
    [Fact]
    public void PreferencesWithPresetsAndRecentActionsSurviveBytesAndBack()
    {
        var prefs = new ProtoRecord2();
        // Every single field gets its own non-default value, so a field written or read under the wrong number shows too.
        int n = 0;
        foreach (var p in typeof(ProtoRecord2).GetProperties().Where(p => p.CanWrite))
        {
            n++;
            var t = p.PropertyType;
            p.SetValue(prefs, t == typeof(bool) ? true : t == typeof(int) ? n : t == typeof(long) ? (long)n << 33
                : t == typeof(string) ? "value " + n : Enum.ToObject(t, n));
        }
        prefs.Sections.Add(new SyncRecord { Id = 1, Name = "Subtitles", Start = new Interval { Origin = 10, Extent = 900, Offset = 1280, Length = 120 } });
        prefs.Sections.Add(new SyncRecord { Id = 2, Name = "Manga", Aliases = { "YouTube" } });
        prefs.Blocks.Add(new Envelope
        {
            Kind = ActionType.NewOrUpdatedPreset, SequenceNumber = 1_760_000_000_123, Revision = 5400, Name = "Subtitles",
            Tags = { "a", "b" }, Category = LanguageIdentifier.Japanese, Labels = { LanguageIdentifier.English, LanguageIdentifier.Korean },
            Values = { 1, long.MaxValue }, Direction = ActivationMethod.AnalyzePreset, Level = LanguageIdentifier.French, Offset = 2,
            Title = "t", Payload = ByteString.CopyFrom(1, 2, 3),
        });
        prefs.Blocks.Add(new Envelope { Kind = ActionType.AnalyzePresetHotkey });
        prefs.Extras.Add(new[] { LanguageIdentifier.Japanese, LanguageIdentifier.Chinese });
        prefs.Items.Add(new SensorReading { Kind = LanguageIdentifier.Spanish, Channel = 12, Timestamp = 99 });
        prefs.Tags.Add(BrowserType.Edge);
        prefs.Counts.Add(new[] { 4, 8 });
        prefs.Aliases.Add("3f1c0e2a");
        prefs.Badges.Add(BrowserType.Firefox);

        var restored = ProtoRecord2.Parser.ParseFrom(prefs.ToByteArray());

        Assert.Equal(prefs, restored);
        Assert.Equal(1280, restored.Sections[0].Start.Offset);
        Assert.Equal("YouTube", Assert.Single(restored.Sections[1].Aliases));
        Assert.Equal(ByteString.CopyFrom(1, 2, 3), restored.Blocks[0].Payload);
        Assert.Equal(new[] { 1, long.MaxValue }, restored.Blocks[0].Values);
    }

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
