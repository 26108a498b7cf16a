using System.Collections.Concurrent;
using System.Text;
using App.Messages;
using Xunit;

namespace Syviria.Tests;

[Collection("Server setting")]
public class TessdataCacheManagerTests
{
    [Fact]
    public async Task ScriptModelsAreDownloadedOnceAndListenersTold()
    {
        var requests = new ConcurrentQueue<string>();
        var serverUp = false;
        using var server = new LocalServer(path =>
        {
            var up = serverUp;
            requests.Enqueue(path);
            return up ? (200, Encoding.UTF8.GetBytes(path)) : (503, Array.Empty<byte>());
        });
        Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, server.Origin);
        try
        {
            var cache = TessdataCacheManager.Shared;
            var names = TessdataCacheManager.FilenamesForScript(ScriptIdentifier.Cyrillic);
            var paths = names.Select(n => $"/tessdata/{n}.traineddata").ToArray();
            var told = new ConcurrentQueue<string>();
            cache.DownloadCompleted += (_, name) => told.Enqueue(name);

            // A failed download is neither kept nor announced; a later prefetch tries again, and
            // prefetches while a file is on its way do not fetch it twice.
            cache.Prefetch(names);
            await Until(() => paths.All(requests.Contains));
            serverUp = true;
            await Until(() =>
            {
                cache.Prefetch(names);
                return names.All(told.Contains);
            });

            foreach (var (name, path) in names.Zip(paths))
            {
                Assert.Equal(path, File.ReadAllText(cache.PathFor(name + ".traineddata")));
                Assert.Equal(2, requests.Count(r => r == path));
                Assert.Single(told, name);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable(ServerAddress.OriginVariable, null);
        }
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var waited = 0; !condition(); waited += 20)
        {
            Assert.True(waited < 10000, "timed out");
            await Task.Delay(20);
        }
    }
}
