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
        prefs.Sections.Add(new SyncRecord
        {
            Id = 1,
            Name = "Subtitles",
            Start = new Interval { Origin = 10, Extent = 900, Offset = 1280, Length = 120 },
            End = new Interval { Origin = -1920, Extent = 40, Offset = 640, Length = 80 },
            Sequence = 1_760_000_000_000_000_000,
            Timestamp = 1_760_000_500_000_000_000,
            Enabled = true,
            Detail = new ItemList
            {
                Items =
                {
                    new Detail { Title = @"\\.\DISPLAY1", Code = "MONITOR\\GSM5B7F", Summary = "LG ULTRAGEAR", ExpiresTicks = 0, ViewCount = 0,
                        LikeCount = 2560, ShareCount = 1440, IsVerified = true, IsActive = true, Score = 1.25, CreatedTicks = 3200, UpdatedTicks = 1800 },
                    new Detail { Title = @"\\.\DISPLAY2", Code = "MONITOR\\DEL40B2", ExpiresTicks = -1920, ViewCount = 200,
                        LikeCount = 1920, ShareCount = 1080, Score = 1.0, CreatedTicks = 1920, UpdatedTicks = 1080 },
                },
                Numbers = { 3, 17 },
            },
            Aliases = { "YouTube" },
        });
        prefs.Sections.Add(new SyncRecord { Id = 2, Name = "Manga", Start = new Interval { Offset = 300, Length = 500 } });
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
        var preset = restored.Sections[0];
        Assert.Equal(-1920, preset.End.Origin);
        Assert.Equal(1280, preset.Start.Offset);
        Assert.Equal(2, preset.Detail.Items.Count);
        Assert.Equal(1.25, preset.Detail.Items[0].Score);
        Assert.Null(restored.Sections[1].End);
        Assert.Equal(ByteString.CopyFrom(1, 2, 3), restored.Blocks[0].Payload);
        Assert.Equal(new[] { 1, long.MaxValue }, restored.Blocks[0].Values);
    }
}
