// Stand-in of Syviria's server, not the product's server. One loopback program answers every address the program
// calls once SYVIRIA_SERVER points it here; each answer is built from its request.
using System.Collections.Concurrent;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using App.Messages;
using Google.Protobuf;
using Messages;

namespace SyviriaServer;

public static class StandInServer
{
    // Leading zero bits the onboarding proof of work must reach.
    private const int ChallengeDifficulty = 12;

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateSlimBuilder(args).Build();
        var history = new History();
        var challenges = new ConcurrentDictionary<string, string>();

        app.MapPost("/analyze", context => Analysis.AnswerAsync(context, history));
        app.MapPost("/tts", Speech.AnswerAsync);

        // The sign-in page, without accounts or passwords: back to the app's redirect_uri with a fresh temporary token.
        app.MapGet("/auth/desktop-login", (string? redirect_uri) => Results.Redirect(
            $"{redirect_uri ?? "syviria:/auth-callback"}?token={Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16))}"));

        // The sign-in link's temporary token for the user's profile and lasting token.
        app.MapPost("/auth/token", async context =>
        {
            var request = Lookup.Parser.ParseFrom(await ReadBodyAsync(context));
            if (string.IsNullOrEmpty(request.Key))
            {
                context.Response.StatusCode = 401;
                return;
            }
            string user = request.Values.FirstOrDefault() ?? new Guid(Hash(request.Key).AsSpan(0, 16)).ToString();
            var profile = new Document
            {
                Name = user,
                Region = Convert.ToHexStringLower(Hash(request.Key + user)),
                Owner = $"{user}@localhost",
            };
            await WriteAsync(context, profile);
        });

        // Onboarding: a proof-of-work challenge for the device, then a token for its solution.
        app.MapPost("/onboarding/challenge", async context =>
        {
            var request = Tag.Parser.ParseFrom(await ReadBodyAsync(context));
            if (string.IsNullOrEmpty(request.Name))
            {
                await WriteAsync(context, new SettingsMessage { Label = "No device id." }, 400);
                return;
            }
            string challenge = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
            challenges[challenge] = request.Name;
            await WriteAsync(context, new RecordMessage { Title = challenge, Index = ChallengeDifficulty });
        });
        app.MapPost("/onboarding/token", async context =>
        {
            var request = ExtendedRecordMessage.Parser.ParseFrom(await ReadBodyAsync(context));
            byte[] hash = Hash(request.Kind + request.Timestamp);
            if (!challenges.TryRemove(new KeyValuePair<string, string>(request.Kind, request.Name)))
                await WriteAsync(context, new SettingsMessage { Label = "Unknown challenge." }, 400);
            else if (Convert.ToHexStringLower(hash) != request.Summary || LeadingZeroBits(hash) < ChallengeDifficulty)
                await WriteAsync(context, new SettingsMessage { Label = "Wrong solution." }, 400);
            else
                await WriteAsync(context, new SummaryMessage { Code = Convert.ToHexStringLower(Hash(request.Name + request.Kind)) });
        });

        // The config is the program's own shipped default; the heartbeat answers with its version.
        var config = Snapshot.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Config", "DefaultConfig.pb")));
        app.MapPost("/v/h", async context =>
        {
            Record2.Parser.ParseFrom(await ReadBodyAsync(context));
            await WriteAsync(context, new LogEntry { Version = config.Id });
        });
        app.MapGet("/v/c", (int v) => v == config.Id
            ? Results.Bytes(config.ToByteArray(), "application/x-protobuf")
            : Results.NotFound());

        // OCR model files by name: RapidOCR's from its package; Tesseract's (TesseractModelConfig names them by script
        // number and model, e.g. 1x.traineddata) the script's data from a folder on this machine (--tessdata; Debian's
        // tesseract-ocr-script-* packages put Latin.traineddata, HanS.traineddata, ... in /usr/share/tesseract-ocr/5/tessdata).
        string tessdata = app.Configuration["tessdata"] ?? "/usr/share/tesseract-ocr/5/tessdata";
        app.MapGet("/tessdata/{name}", (string name) =>
        {
            var tesseract = Regex.Match(name, @"^(\d+)[xy]\.traineddata$");
            string path = !tesseract.Success ? Path.Combine(AppContext.BaseDirectory, "models", "v5", Path.GetFileName(name))
                : Path.Combine(tessdata, (ScriptIdentifier)int.Parse(tesseract.Groups[1].Value) switch
                {
                    ScriptIdentifier.SimplifiedChinese => "HanS",
                    ScriptIdentifier.TraditionalChinese => "HanT",
                    ScriptIdentifier.CanadianAboriginal => "Canadian_Aboriginal",
                    var script => script.ToString(),
                } + ".traineddata");
            return File.Exists(path) ? Results.File(path, "application/octet-stream") : Results.NotFound();
        });

        // The update check: an App Installer file naming the program's own package, so it is up to date.
        var identity = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Package.appxmanifest")).Root!
            .Element(XName.Get("Identity", "http://schemas.microsoft.com/appx/manifest/foundation/windows10"))!;
        app.MapGet("/Syviria.appinstaller", (HttpRequest request) =>
        {
            XNamespace ai = "http://schemas.microsoft.com/appx/appinstaller/2018";
            string origin = $"{request.Scheme}://{request.Host}";
            var file = new XElement(ai + "AppInstaller",
                new XAttribute("Uri", origin + request.Path), new XAttribute("Version", identity.Attribute("Version")!.Value),
                new XElement(ai + "MainPackage",
                    identity.Attribute("Name"), identity.Attribute("Publisher"), identity.Attribute("Version"),
                    new XAttribute("ProcessorArchitecture", "x64"), new XAttribute("Uri", origin + "/Syviria.msix")));
            return Results.Text(file.ToString(), "application/appinstaller");
        });

        app.MapPost("/feedback", async context =>
        {
            var request = DeviceRecord.Parser.ParseFrom(await ReadBodyAsync(context));
            if (string.IsNullOrWhiteSpace(request.Id))
            {
                context.Response.StatusCode = 400;
                return;
            }
            app.Logger.LogInformation("Feedback from {Device} ({Platform} {Version}) on {Screen}: {Text}",
                request.Label, request.Region, request.Version, request.Comment, request.Id);
        });

        // Onboarding actions, the onboarding joined to an account, signing out: taken with a token, nothing kept.
        app.MapPost("/onboarding/actions", async context =>
        {
            var request = Record.Parser.ParseFrom(await ReadBodyAsync(context));
            app.Logger.LogInformation("{Count} onboarding actions.", request.Items.Count);
        });
        app.MapPost("/onboarding/link", async context =>
        {
            var request = Lookup.Parser.ParseFrom(await ReadBodyAsync(context));
            context.Response.StatusCode = string.IsNullOrEmpty(request.Key) || !HasToken(context) ? 400 : 200;
        });
        app.MapPost("/auth/sign-out", context =>
        {
            context.Response.StatusCode = HasToken(context) ? 200 : 401;
            return Task.CompletedTask;
        });

        // The account's analyses the device does not hold (Values: the request ids it has), length-prefixed.
        app.MapPost("/history/recover", async context =>
        {
            var request = Lookup.Parser.ParseFrom(await ReadBodyAsync(context));
            context.Response.ContentType = "application/x-protobuf";
            using var records = new MemoryStream();
            foreach (var record in history.Recover(request.Values))
                record.WriteDelimitedTo(records);
            await context.Response.Body.WriteAsync(records.ToArray(), context.RequestAborted);
        });

        app.MapPost("/delete-history", async context =>
        {
            var request = QueryRequest.Parser.ParseFrom(await ReadBodyAsync(context));
            int deleted = request.Labels.Count > 0 ? history.Delete(request.Labels) : history.Delete(request.Period);
            app.Logger.LogInformation("Deleted {Count} analyses from the history.", deleted);
        });

        return app;
    }

    public static async Task<byte[]> ReadBodyAsync(HttpContext context)
    {
        using var body = new MemoryStream();
        await context.Request.Body.CopyToAsync(body, context.RequestAborted);
        return body.ToArray();
    }

    /// <summary>
    /// An error answer as the program reads it: the status and an X-Error header holding a base64 Envelope3.
    /// </summary>
    public static void SetError(HttpContext context, int status, string header, string body)
    {
        context.Response.StatusCode = status;
        context.Response.Headers["X-Error"] = new Envelope3 { Name = header, Category = body }.ToByteString().ToBase64();
    }

    private static async Task WriteAsync(HttpContext context, IMessage message, int status = 200)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/x-protobuf";
        await context.Response.Body.WriteAsync(message.ToByteArray(), context.RequestAborted);
    }

    private static bool HasToken(HttpContext context) =>
        context.Request.Headers.Authorization.ToString().StartsWith("Bearer ", StringComparison.Ordinal);

    private static byte[] Hash(string text) => SHA256.HashData(Encoding.UTF8.GetBytes(text));

    private static int LeadingZeroBits(byte[] hash)
    {
        int bits = 0;
        foreach (byte b in hash)
        {
            if (b != 0) return bits + BitOperations.LeadingZeroCount((uint)b) - 24;
            bits += 8;
        }
        return bits;
    }
}

/// <summary>
/// The analyses answered, by request id, as far as recovering and deleting history needs them.
/// </summary>
public class History
{
    private readonly ConcurrentDictionary<string, (DateTimeOffset At, Envelope5 Record)> _analyses = new();

    public void Add(string requestId, string text, string analysis, Envelope2 metadata, LanguageIdentifier source, int words)
    {
        using var compressor = new ZstdSharp.Compressor();
        var at = DateTimeOffset.UtcNow;
        _analyses[requestId] = (at, new Envelope5
        {
            Tag = requestId,
            Key = text,
            Payload = ByteString.CopyFrom(compressor.Wrap(Encoding.UTF8.GetBytes(analysis))),
            Category = metadata.Kind,
            Level = source,
            State = metadata.Priority,
            Count = words,
            Size = at.ToUnixTimeMilliseconds() * 1_000_000,
        });
    }

    public IEnumerable<Envelope5> Recover(IEnumerable<string> known)
    {
        var held = known.ToHashSet();
        return _analyses.Where(a => !held.Contains(a.Key)).OrderBy(a => a.Value.At).Select(a => a.Value.Record).ToList();
    }

    public int Delete(IEnumerable<string> requestIds) => requestIds.Count(id => _analyses.TryRemove(id, out _));

    public int Delete(QueryRequest.TimeRanges.TimePeriod period)
    {
        TimeSpan? age = period switch
        {
            QueryRequest.TimeRanges.TimePeriod.PastHour => TimeSpan.FromHours(1),
            QueryRequest.TimeRanges.TimePeriod.PastDay => TimeSpan.FromDays(1),
            QueryRequest.TimeRanges.TimePeriod.PastWeek => TimeSpan.FromDays(7),
            QueryRequest.TimeRanges.TimePeriod.PastMonth => TimeSpan.FromDays(30),
            QueryRequest.TimeRanges.TimePeriod.PastYear => TimeSpan.FromDays(365),
            QueryRequest.TimeRanges.TimePeriod.AllTime => TimeSpan.MaxValue,
            _ => null,
        };
        if (age == null) return 0;
        var since = age == TimeSpan.MaxValue ? DateTimeOffset.MinValue : DateTimeOffset.UtcNow - age.Value;
        return Delete(_analyses.Where(a => a.Value.At >= since).Select(a => a.Key).ToList());
    }
}
