using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

namespace Syviria.Tests;

internal static class TestEnvironment
{
    // The app keeps its database, logs and downloaded config under the local data folder
    // (XDG_DATA_HOME on Linux): the tests get a fresh one.
    [ModuleInitializer]
    internal static void UseTemporaryDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "syviria-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
    }
}

/// <summary>A server on 127.0.0.1 that answers every request with respond(path).</summary>
internal sealed class LocalServer : IDisposable
{
    private readonly HttpListener _listener = new();

    public string Origin { get; }

    /// <summary>The body of the last request it answered.</summary>
    public byte[] LastBody { get; private set; }

    public LocalServer(Func<string, (int Status, byte[] Body)> respond)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        Origin = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(Origin + "/");
        _listener.Start();
        _ = Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                var received = new MemoryStream();
                await context.Request.InputStream.CopyToAsync(received);
                LastBody = received.ToArray();
                var (status, body) = respond(context.Request.Url!.PathAndQuery);
                context.Response.StatusCode = status;
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        });
    }

    public void Dispose() => _listener.Close();
}

// Tests that point the server setting at a LocalServer or the stand-in server run one at a time.
[CollectionDefinition("Server setting")]
public class ServerSettingCollection : ICollectionFixture<StandInServerFixture> { }
