extern alias server;
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Syviria.Tests;

/// <summary>
/// The stand-in of Syviria's server, started in-process on a free loopback port for the collection "Server setting";
/// a test points the program at it with UseServer.
/// </summary>
public sealed class StandInServerFixture : IAsyncLifetime
{
    private WebApplication _app;

    public string Address { get; private set; }

    /// <summary>The path and Authorization header of each request the stand-in got.</summary>
    public ConcurrentQueue<(string Path, string Authorization)> Requests { get; } = new();

    public async Task InitializeAsync()
    {
        _app = server::SyviriaServer.StandInServer.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default", "Warning" });
        _app.Use((context, next) =>
        {
            Requests.Enqueue((context.Request.Path, context.Request.Headers.Authorization.ToString()));
            return next(context);
        });
        await _app.StartAsync();
        Address = _app.Urls.First();
    }

    public void UseServer() => Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, Address);

    public async Task DisposeAsync() => await _app.DisposeAsync();
}
