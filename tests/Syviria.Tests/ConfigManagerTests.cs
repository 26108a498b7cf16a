using Google.Protobuf;
using Messages;
using Syviria.Core;
using Xunit;

namespace Syviria.Tests;

[Collection("Server setting")]
public class ConfigManagerTests
{
    [Fact]
    public void ShippedDefaultConfigIsLoaded()
    {
        var config = ConfigManager.Shared;
        Assert.True(config.CurrentVersion >= 1);
        Assert.Contains(config.SupportedLanguages, l => l.Kind == LanguageIdentifier.Japanese && l.Title == "Japanese");
        Assert.All(config.SupportedLanguages, l => Assert.True(l.Owner != "" && l.Footer != "" && l.Entries.Count > 0, l.Title));
        Assert.NotEmpty(config.Config.Frames);
        Assert.NotEmpty(config.PerfectPresetQueries);
        Assert.NotEmpty(config.OcrConfig!.Links);
    }

    [Fact]
    public async Task NewerDownloadedConfigReplacesTheShippedOneAndIsLoadedAtTheNextStart()
    {
        _ = ConfigManager.Shared.CurrentVersion; // the app's own instance stays on the shipped config
        var manager = (ConfigManager)Activator.CreateInstance(typeof(ConfigManager), nonPublic: true)!;
        int shipped = manager.CurrentVersion;
        var newer = new Snapshot { Id = shipped + 1 };
        newer.Zones.Add(new Document2 { Kind = LanguageIdentifier.Esperanto, Title = "Esperanto" });
        byte[] served = Array.Empty<byte>();
        using var server = new LocalServer(path => path == $"/v/c?v={shipped + 1}" ? (200, served) : (404, Array.Empty<byte>()));
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, server.Origin);
        try
        {
            // An unreadable answer changes nothing.
            served = new byte[] { 0xFF, 0xFF, 0xFF };
            await manager.DownloadConfigAsync(shipped + 1);
            Assert.Equal(shipped, manager.CurrentVersion);

            served = newer.ToByteArray();
            await manager.DownloadConfigAsync(shipped + 1);
            Assert.Equal(shipped + 1, manager.CurrentVersion);
            Assert.Equal(LanguageIdentifier.Esperanto, Assert.Single(manager.SupportedLanguages).Kind);

            var restarted = (ConfigManager)Activator.CreateInstance(typeof(ConfigManager), nonPublic: true)!;
            Assert.Equal(shipped + 1, restarted.CurrentVersion);
        }
        finally
        {
            Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, null);
            File.Delete(ConfigManager.DownloadedConfigPath);
        }
    }
}
