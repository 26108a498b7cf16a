using System.Collections.Concurrent;
using Google.Protobuf;
using System.Numerics;
using System.Runtime.CompilerServices;
using Windows.Storage.Streams;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Syviria.Database;
using Messages;

namespace Syviria;

public class CapturePreset
{
    public long Id { get; set; }
    public string Name { get; set; }
    public double RectX { get; set; }
    public double RectY { get; set; }
    public double RectWidth { get; set; }
    public double RectHeight { get; set; }
    // The optional second capture rect. All four nullable so presets
    // without one keep them null.
    public double? SecondRectX { get; set; }
    public double? SecondRectY { get; set; }
    public double? SecondRectWidth { get; set; }
    public double? SecondRectHeight { get; set; }
    public bool HasSecondRect =>
        SecondRectX.HasValue && SecondRectWidth is > 0 && SecondRectHeight is > 0;
    public DateTime CreatedAt { get; set; }
    public DateTime? LastSelectedAt { get; set; }
    public bool EnableAutomaticPausing { get; set; } = true;
    public ItemList? DisplayConfig { get; set; }
    public List<string> BypassPpNames { get; set; } = new();

    public CapturePreset()
    {
        Name = string.Empty;
        CreatedAt = DateTime.Now;
    }

    public CapturePreset(string name, double x, double y, double width, double height)
    {
        Name = name;
        RectX = x;
        RectY = y;
        RectWidth = width;
        RectHeight = height;
        CreatedAt = DateTime.Now;
        LastSelectedAt = null;
    }

    public string GetRegionArgument()
    {
        return $"{(int)RectX},{(int)RectY},{(int)RectWidth},{(int)RectHeight}";
    }

    public SyncRecord ToProto()
    {
        var p = new SyncRecord
        {
            Id = Id,
            Name = Name,
            Start = new Interval
            {
                Origin = (long)RectX,
                Extent = (long)RectY,
                Offset = (long)RectWidth,
                Length = (long)RectHeight,
            },
            Sequence = AnalysisDatabase.ToEpochNanos(CreatedAt),
            Enabled = EnableAutomaticPausing,
        };

        if (LastSelectedAt is DateTime last)
            p.Timestamp = AnalysisDatabase.ToEpochNanos(last);

        if (HasSecondRect)
        {
            p.End = new Interval
            {
                Origin = (long)SecondRectX!.Value,
                Extent = (long)SecondRectY!.Value,
                Offset = (long)SecondRectWidth!.Value,
                Length = (long)SecondRectHeight!.Value,
            };
        }

        if (DisplayConfig != null) p.Detail = DisplayConfig;

        if (BypassPpNames.Count > 0)
            p.Aliases.AddRange(BypassPpNames);

        return p;
    }

    public static CapturePreset FromProto(SyncRecord proto)
    {
        var p = new CapturePreset
        {
            Id = proto.Id,
            Name = proto.Name,
            RectX = proto.Start?.Origin ?? 0,
            RectY = proto.Start?.Extent ?? 0,
            RectWidth = proto.Start?.Offset ?? 0,
            RectHeight = proto.Start?.Length ?? 0,
            EnableAutomaticPausing = proto.Enabled,
        };

        if (proto.End is { Offset: > 0, Length: > 0 } second)
        {
            p.SecondRectX = second.Origin;
            p.SecondRectY = second.Extent;
            p.SecondRectWidth = second.Offset;
            p.SecondRectHeight = second.Length;
        }

        if (proto.Sequence != 0)
        {
            long ticks = proto.Sequence / 100;
            p.CreatedAt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                .AddTicks(ticks).ToLocalTime();
        }
        if (proto.Timestamp != 0)
        {
            long ticks = proto.Timestamp / 100;
            p.LastSelectedAt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                .AddTicks(ticks).ToLocalTime();
        }

        if (proto.Detail is { } pc)
        {
            p.DisplayConfig = pc;
        }

        if (proto.Aliases.Count > 0)
            p.BypassPpNames = new List<string>(proto.Aliases);

        return p;
    }
}
