using System.Reflection;
using System.Text;
using Xunit;

namespace Syviria.Tests;

[Collection("Server setting")]
public class UpdateCheckerTests
{
    private static readonly Version Current = Version.Parse(typeof(UpdateChecker).Assembly
        .GetCustomAttribute<AssemblyInformationalVersionAttribute>()!.InformationalVersion.Split('+')[0]);

    private static async Task<UpdateCheckOutcome> CheckAgainst(string appInstaller)
    {
        using var server = new LocalServer(path => path == "/Syviria.appinstaller"
            ? (200, Encoding.UTF8.GetBytes(appInstaller))
            : (404, Array.Empty<byte>()));
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, server.Origin);
        try
        {
            return await UpdateChecker.CheckAsync();
        }
        finally
        {
            Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, null);
        }
    }

    private static string AppInstaller(string version) =>
        $"""
        <?xml version="1.0" encoding="utf-8"?>
        <AppInstaller xmlns="http://schemas.microsoft.com/appx/appinstaller/2018" Version="{version}" Uri="https://downloads.syviria.example/Syviria.appinstaller">
          <MainBundle Name="Syviria" Publisher="CN=Syviria" Version="{version}" Uri="https://downloads.syviria.example/Syviria.msixbundle" />
        </AppInstaller>
        """;

    // A newer build is an update; the same build with another revision is not; a broken file or version fails.
    [Fact]
    public async Task ServedVersionDecidesTheOutcome()
    {
        var newer = new Version(Current.Major, Current.Minor, Current.Build + 1, 0);
        Assert.Equal(UpdateCheckOutcome.UpdateAvailable, await CheckAgainst(AppInstaller(newer.ToString())));
        Assert.Equal($"{newer.Major}.{newer.Minor}.{newer.Build}", UpdateChecker.AvailableVersion);

        Assert.Equal(UpdateCheckOutcome.UpToDate, await CheckAgainst(AppInstaller(new Version(Current.Major, Current.Minor, Current.Build, 7).ToString())));
        Assert.False(UpdateChecker.HasUpdate);

        Assert.Equal(UpdateCheckOutcome.Failed, await CheckAgainst("<AppInstaller"));
        Assert.Equal(UpdateCheckOutcome.Failed, await CheckAgainst(AppInstaller("not-a-version")));
    }
}
