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

    [Fact]
    public async Task NewerBuildOnTheServerIsAnUpdate()
    {
        var newer = new Version(Current.Major, Current.Minor, Current.Build + 1, 0);
        Assert.Equal(UpdateCheckOutcome.UpdateAvailable, await CheckAgainst(AppInstaller(newer.ToString())));
        Assert.Equal($"{newer.Major}.{newer.Minor}.{newer.Build}", UpdateChecker.AvailableVersion);
    }

    [Fact]
    public async Task SameBuildIsUpToDateEvenWithAnotherRevision()
    {
        var same = new Version(Current.Major, Current.Minor, Current.Build, 7);
        Assert.Equal(UpdateCheckOutcome.UpToDate, await CheckAgainst(AppInstaller(same.ToString())));
        Assert.False(UpdateChecker.HasUpdate);
    }

    [Fact]
    public async Task BrokenFileOrMissingVersionFails()
    {
        Assert.Equal(UpdateCheckOutcome.Failed, await CheckAgainst("<AppInstaller"));
        Assert.Equal(UpdateCheckOutcome.Failed, await CheckAgainst(AppInstaller("not-a-version")));
    }
}
