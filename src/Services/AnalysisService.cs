using System.Diagnostics;
using System.Net.Http.Headers;
using System.Text;
using App.Messages;
using Google.Protobuf;
using Messages;
using Microsoft.Win32;
using ZstdSharp;

namespace Syviria;

/// <summary>
/// Requests an analysis from the server and raises its streamed frames as events.
/// </summary>
public class AnalysisService
{
    private CancellationTokenSource? _currentCts;

    /// <summary>The last request sent, re-sent by App.ReplayAnalyzeRequest.</summary>
    public ProtoRecord? LastAnalyzeRequest { get; private set; }
    public string? LastRequestId { get; private set; }

    // Stream statistics of the last request, for client latency.
    public long? NetworkResponseDoneAt { get; private set; }
    public long ServerTimestampNanos { get; private set; }
    public int StreamChunkCount { get; private set; }
    public long TotalBytesReceived { get; private set; }
    public int HttpStatusCode { get; private set; }

    public event Action<string>? OnTextUpdate;
    public event Action<Envelope2>? OnMetadataReceived;
    public event Action<Envelope4>? OnOcrReceived;
    public event Action<string, string, Metadata2?>? OnError;
    public event Action<string, Envelope2?>? OnDone;
    public event Action? OnCacheClearNeeded;

    /// <summary>
    /// Starts a new analysis request. Cancels any existing request.
    /// </summary>
    public async Task RequestAnalysisAsync(string capturedText, ActivationMethod activationMethod, LanguageIdentifier captureMethod, bool isFromRetry = false, byte[]? triggeringProcess = null, LanguageIdentifier? responseLanguage = null, List<Layout>? localOcrResults = null, string? presetName = null, string? ppBrowser = null, byte[]? topImageData = null, string? latencyRequestId = null)
    {
        CancelCurrentRequest();

        var cts = new CancellationTokenSource();
        _currentCts = cts;
        var token = cts.Token;

        // Build request
        var request = new ProtoRecord
        {
            Identifier = capturedText ?? "",
            Kind = captureMethod,
            Priority = activationMethod,
            Status = responseLanguage ?? LanguageIdentifier.Unknown,
            Name = presetName ?? "",
            Source = ppBrowser ?? "",
            Reference = latencyRequestId ?? "",
            Label = GetDeviceModel(),
            Details = PreferencesManager.Shared.Preferences,
        };
        if (triggeringProcess != null)
            request.Payload = ByteString.CopyFrom(triggeringProcess);
        if (topImageData != null)
            request.Signature = ByteString.CopyFrom(topImageData);
        if (localOcrResults != null)
            request.Items.AddRange(localOcrResults);
        LastAnalyzeRequest = request;

        LastRequestId = null;
        NetworkResponseDoneAt = null;
        ServerTimestampNanos = 0;
        StreamChunkCount = 0;
        TotalBytesReceived = 0;
        HttpStatusCode = 0;

        try
        {
            using var httpRequest = new HttpRequestMessage(HttpMethod.Post, $"{Constants.BaseUrl}/analyze");
            httpRequest.Content = new ByteArrayContent(request.ToByteArray());
            httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");

            var authToken = OnboardingManager.GetBestAvailableToken();
            if (!string.IsNullOrEmpty(authToken))
                httpRequest.Headers.TryAddWithoutValidation("Authorization", $"Bearer {authToken}");

            using var response = await _httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead, token);
            HttpStatusCode = (int)response.StatusCode;

            if (!response.IsSuccessStatusCode)
            {
                if (HttpStatusCode is 401 or 429)
                    OnCacheClearNeeded?.Invoke();
                // Check for X-Error header
                var errorHeader = TTSService.TryParseErrorHeader(response);
                if (errorHeader != null)
                {
                    OnError?.Invoke(errorHeader.Name, errorHeader.Category, errorHeader.Payload);
                }
                else
                {
                    OnError?.Invoke("Error", $"Analysis server returned {HttpStatusCode}", null);
                }
                return;
            }

            LastRequestId = HeaderValue(response, "X-Request-Id");
            if (long.TryParse(HeaderValue(response, "X-Server-Timestamp"), out var serverTimestamp))
                ServerTimestampNanos = serverTimestamp;

            await ReadStreamAsync(response, token);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Cancelled: a newer request or the window took over. (A timeout is an error, below.)
        }
        catch (HttpRequestException ex) when (ex.InnerException is System.Net.Sockets.SocketException)
        {
            OnError?.Invoke("Connection Error", "Unable to connect to the analysis server.", null);
        }
        catch (Exception ex)
        {
            if (!token.IsCancellationRequested)
                OnError?.Invoke("Error", ex.Message, null);
        }
    }

    /// <summary>
    /// Stops the in-progress request; no more events are raised for it.
    /// </summary>
    public void CancelCurrentRequest()
    {
        try { _currentCts?.Cancel(); }
        catch (ObjectDisposedException) { }
    }

    // MARK: - Stream

    /// <summary>
    /// Reads the length-delimited Chunk frames of the response and raises their events.
    /// </summary>
    private async Task ReadStreamAsync(HttpResponseMessage response, CancellationToken token)
    {
        using var responseStream = await response.Content.ReadAsStreamAsync(token);
        using var decompressor = new Decompressor();

        var text = new StringBuilder();
        Envelope2? metadata = null;

        while (await ReadChunkAsync(responseStream, token) is { } chunk)
        {
            StreamChunkCount++;
            token.ThrowIfCancellationRequested();

            switch (chunk.Kind)
            {
                case Chunk.DataTypes.DataType.OcrResponse:
                    OnOcrReceived?.Invoke(chunk.Payload ?? new Envelope4());
                    break;
                case Chunk.DataTypes.DataType.Metadata:
                    metadata = chunk.Metadata ?? new Envelope2();
                    OnMetadataReceived?.Invoke(metadata);
                    break;
                case Chunk.DataTypes.DataType.AnalysisContent:
                    text.Append(chunk.Name);
                    OnTextUpdate?.Invoke(text.ToString());
                    break;
                case Chunk.DataTypes.DataType.CompressedContent:
                    text.Append(Encoding.UTF8.GetString(decompressor.Unwrap(chunk.Data.Span)));
                    OnTextUpdate?.Invoke(text.ToString());
                    break;
                case Chunk.DataTypes.DataType.Done:
                    NetworkResponseDoneAt = Stopwatch.GetTimestamp();
                    OnDone?.Invoke(text.ToString(), chunk.Metadata ?? metadata);
                    return;
            }
        }

        token.ThrowIfCancellationRequested();
        OnError?.Invoke("Connection Error", "The analysis ended before it was complete.", null);
    }

    /// <summary>
    /// Reads one varint length-prefixed Chunk; null at the end of the stream.
    /// </summary>
    private async Task<Chunk?> ReadChunkAsync(Stream stream, CancellationToken token)
    {
        var oneByte = new byte[1];
        int length = 0;
        for (int shift = 0; ; shift += 7)
        {
            if (await stream.ReadAsync(oneByte, token) == 0)
            {
                if (shift == 0) return null;
                throw new EndOfStreamException("Truncated analysis frame.");
            }
            TotalBytesReceived++;
            length |= (oneByte[0] & 0x7F) << shift;
            if ((oneByte[0] & 0x80) == 0) break;
        }

        var frame = new byte[length];
        await stream.ReadExactlyAsync(frame, token);
        TotalBytesReceived += length;
        return Chunk.Parser.ParseFrom(frame);
    }

    // MARK: - Helpers

    /// <summary>
    /// The PC's maker and model as its firmware names them.
    /// </summary>
    public static string GetDeviceModel()
    {
        try
        {
            using var key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS");
            var model = $"{key?.GetValue("SystemManufacturer")} {key?.GetValue("SystemProductName")}".Trim();
            return model.Length > 0 ? model : "Unknown";
        }
        catch (Exception)
        {
            return "Unknown";
        }
    }

    private static string? HeaderValue(HttpResponseMessage response, string name)
    {
        return response.Headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;
    }

    private static readonly HttpClient _httpClient = new()
    {
        Timeout = TimeSpan.FromMinutes(2),
    };
}
