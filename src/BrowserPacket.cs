using System.Text.Json.Serialization;

namespace Syviria;

/// <summary>
/// One JSON packet the browser extension posts to BrowserBridge: the video's current subtitle
/// and state ("update"), or the end of the video session ("session_ended").
/// </summary>
public sealed class BrowserPacket
{
    [JsonPropertyName("browser")] public string Browser { get; set; } = "";
    [JsonPropertyName("type")] public string PacketType { get; set; } = "";
    [JsonPropertyName("subtitle")] public string? Subtitle { get; set; }
    [JsonPropertyName("presetName")] public string? PresetName { get; set; }
    [JsonPropertyName("title")] public string? Title { get; set; }
    [JsonPropertyName("paused")] public bool? Paused { get; set; }
    // The sender's own submission counter and clock (ms), used to drop packets that arrive late.
    [JsonPropertyName("seq")] public long? Seq { get; set; }
    [JsonPropertyName("sentAt")] public long? SentAt { get; set; }
}
