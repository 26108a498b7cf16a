/*
 * Turns text into speech by posting a protobuf request, playing the audio that comes back, and
 * caching that audio on disk under a hash of the text and resolved language. StartTTSAsync first
 * calls Stop, then checks the cache (Ogg, then AAC, then PCM), and otherwise sends the text along
 * with the pending actions taken from App. It then picks a handler by the response content type:
 * AAC is saved and played through a MediaPlayer on the dispatcher thread, Ogg/Opus is decoded to
 * 48 kHz PCM as it streams, and anything else is treated as raw 24 kHz PCM. The two PCM paths
 * share _waveOut and _bufferedWaveProvider, and they report finishing only once that buffer has
 * drained. Taken actions are put back at the front of the queue if the request fails before the
 * server accepts it, and the start and finish events are raised through the dispatcher queue.
 */
using System.Net.Http.Headers;
using Concentus.Structs;
using Google.Protobuf;
using Messages;
using Microsoft.UI.Dispatching;
using NAudio.Wave;
using Windows.Media.Core;
using Windows.Media.Playback;

namespace Syviria;

/// <summary>
/// Manages TTS request lifecycle, audio caching, and playback.
/// </summary>
public class TTSService
{
    /// <summary>
    /// MediaPlayer work and all playback events are queued onto this dispatcher rather than run on
    /// the caller's thread.
    /// </summary>
    private readonly DispatcherQueue _dispatcherQueue;
    /// <summary>
    /// Folder under local app data that holds cached audio files named by cache key plus .ogg, .aac
    /// or .pcm.
    /// </summary>
    private readonly string _cacheDirectory;
    /// <summary>
    /// Token source of the most recent request; Stop cancels it so a newer request ends the older
    /// one's download and decoding.
    /// </summary>
    private CancellationTokenSource? _currentCts;

    // PCM playback
    private WaveOutEvent? _waveOut;
    /// <summary>
    /// Feeds _waveOut; StartWaveOut replaces it and cleanup sets it to null, so readers copy it to
    /// a local before use.
    /// </summary>
    private BufferedWaveProvider? _bufferedWaveProvider;

    // AAC playback
    private MediaPlayer? _mediaPlayer;

    /// <summary>
    /// Set true once the first audio reaches a player, and false on cleanup, drain or MediaEnded.
    /// </summary>
    private bool _isPlaying;

    public bool IsPlaying => _isPlaying;

    public event Action? OnPlaybackStarted;
    public event Action? OnPlaybackFinished;
    /// <summary>
    /// Arguments are a title, a message and an optional payload that comes only from a parsed
    /// X-Error header.
    /// </summary>
    public event Action<string, string, Metadata2?>? OnError;
    /// <summary>
    /// Raised when the server answers 401 or 429.
    /// </summary>
    public event Action? OnCacheClearNeeded;

    public TTSService(DispatcherQueue dispatcherQueue)
    {
        _dispatcherQueue = dispatcherQueue;

        var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        _cacheDirectory = Path.Combine(appData, "Syviria", "TTSCache");
        // Has no effect if the folder already exists.
        Directory.CreateDirectory(_cacheDirectory);
    }

    /// <summary>
    /// Starts a new TTS request. Cancels any existing request.
    /// </summary>
    public async Task StartTTSAsync(string text, LanguageIdentifier language, ActivationMethod activationMethod, CancellationToken externalToken, bool skipCache = false, bool isGuideSession = false)
    {
        // Tearing down the previous request and player first keeps two voices from playing over
        // each other.
        Stop();

        // Linked so that either the caller's token or a later Stop cancels this request.
        var cts = CancellationTokenSource.CreateLinkedTokenSource(externalToken);
        _currentCts = cts;
        var token = cts.Token;

        var resolvedLanguage = ResolveDialect(language);
        // The key uses the resolved dialect, so the same text in two dialects gets separate cache
        // entries.
        var cacheKey = ComputeCacheKey(text, resolvedLanguage);

        var actions = App.Actions;
        var actionBatch = new List<Envelope>();

        try
        {
            // Optional delay for guide/onboarding sessions
            if (isGuideSession)
            {
                // Uses the request token, so a Stop during the 2.1 second wait ends the call
                // through the cancellation handler.
                await Task.Delay(2100, token);
            }

            // Check cache first
            if (!skipCache && TryPlayFromCache(cacheKey, token))
            {
                // A cache hit returns before any actions are taken from App, so nothing needs to
                // be put back.
                return;
            }

            // Take pending actions for the TTS batch.
            actionBatch.AddRange(App.TakeActionBatch(actions.Count));

            // Build request
            var ttsRequest = new Record
            {
                Identifier = text,
                Kind = resolvedLanguage,
                Status = activationMethod,
                Title = Guid.NewGuid().ToString(),
            };
            // Pending actions ride along in the request body, which is why every failure path
            // below puts them back.
            ttsRequest.Items.AddRange(actionBatch);

            var requestBytes = ttsRequest.ToByteArray();
            using var httpRequest = new HttpRequestMessage(HttpMethod.Post, ServerAddress.For("https://syviria.example/tts"));
            httpRequest.Content = new ByteArrayContent(requestBytes);
            httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");

            var authToken = OnboardingManager.GetBestAvailableToken();
            if (!string.IsNullOrEmpty(authToken))
                httpRequest.Headers.TryAddWithoutValidation("Authorization", $"Bearer {authToken}");

            // ResponseHeadersRead returns once headers arrive, which lets the streaming handlers
            // start playback while the body is still downloading.
            using var response = await _httpClient.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead, token);

            if (!response.IsSuccessStatusCode)
            {
                var statusCode = (int)response.StatusCode;
                // The status is cast to int for the 401 and 429 check and for the fallback error
                // text.
                if (statusCode is 401 or 429)
                    OnCacheClearNeeded?.Invoke();
                // Re-queue the unsent actions
                if (actionBatch.Count > 0)
                    actions.InsertRange(0, actionBatch);
                // Check for X-Error header
                var errorHeader = TryParseErrorHeader(response);
                // A decodable X-Error header takes precedence over the generic status message.
                if (errorHeader != null)
                {
                    OnError?.Invoke(errorHeader.Name, errorHeader.Category, errorHeader.Payload);
                }
                else
                {
                    OnError?.Invoke("Error", $"TTS server returned {statusCode}", null);
                }
                return;
            }
            // Actions were successfully sent to the server — clear the batch
            // so we don't insert a duplicate on success.
            actionBatch.Clear();

            // A missing content type becomes an empty string and falls through to the raw PCM
            // branch.
            var mediaType = response.Content.Headers.ContentType?.MediaType ?? "";
            if (mediaType == "audio/aac")
            {
                await HandleAacResponse(response, cacheKey, token);
            }
            else if (mediaType == "audio/ogg")
            {
                await HandleOggStreamingResponse(response, cacheKey, token);
            }
            else
            {
                await HandlePcmStreamingResponse(response, cacheKey, token);
            }
        }
        catch (OperationCanceledException)
        {
            // Re-queue the unsent actions
            if (actionBatch.Count > 0)
                actions.InsertRange(0, actionBatch);
            // Cancellation reports no error; it only puts back unsent actions and stops playback.
            CleanupPlayback();
        }
        catch (HttpRequestException ex) when (ex.InnerException is System.Net.Sockets.SocketException)
        {
            if (actionBatch.Count > 0)
                actions.InsertRange(0, actionBatch);
            // Socket-level failures get a fixed connection message, while other exceptions pass
            // their own message to OnError.
            OnError?.Invoke("Connection Error", "Unable to connect to the TTS server.", null);
        }
        catch (Exception ex)
        {
            // Re-queue the unsent actions
            if (actionBatch.Count > 0)
                actions.InsertRange(0, actionBatch);
            OnError?.Invoke("Error", ex.Message, null);
        }
    }

    /// <summary>
    /// Stops any in-progress request and playback.
    /// </summary>
    public void Stop()
    {
        // Cancel on an already disposed source throws ObjectDisposedException, which is ignored
        // here so cleanup still runs.
        try { _currentCts?.Cancel(); }
        catch (ObjectDisposedException) { }
        CleanupPlayback();
    }

    /// <summary>
    /// Disposes the wave output at once but keeps the MediaPlayer for reuse, only pausing it and
    /// clearing its source on the dispatcher thread.
    /// </summary>
    private void CleanupPlayback()
    {
        _isPlaying = false;

        try
        {
            if (_waveOut != null)
            {
                _waveOut.Stop();
                _waveOut.Dispose();
                _waveOut = null;
            }
            _bufferedWaveProvider = null;
        }
        catch (Exception) { }

        // Stop MediaPlayer on dispatcher thread
        _dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                if (_mediaPlayer != null)
                {
                    _mediaPlayer.Pause();
                    _mediaPlayer.Source = null;
                }
            }
            catch (Exception) { }
        });
    }

    // MARK: - Helpers

    private string ComputeCacheKey(string text, LanguageIdentifier language)
    {
        // The text and the numeric language value are joined with no separator; for example
        // "hello" with value 3 hashes "hello3", giving a 64-character lowercase hex key.
        var combined = $"{text}{(int)language}";
        var hash = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(combined));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    /// <summary>
    /// Returns true as soon as a file exists for the key; the order Ogg, AAC, PCM decides which one
    /// plays if several exist.
    /// </summary>
    private bool TryPlayFromCache(string cacheKey, CancellationToken token)
    {
        var oggPath = Path.Combine(_cacheDirectory, $"{cacheKey}.ogg");
        if (File.Exists(oggPath))
        {
            // Started without awaiting, so StartTTSAsync returns while reading and decoding go on
            // in the background.
            PlayCachedOggAsync(oggPath, token);
            return true;
        }

        var aacPath = Path.Combine(_cacheDirectory, $"{cacheKey}.aac");
        if (File.Exists(aacPath))
        {
            PlayCachedAac(aacPath);
            return true;
        }

        var pcmPath = Path.Combine(_cacheDirectory, $"{cacheKey}.pcm");
        if (File.Exists(pcmPath))
        {
            PlayCachedPcm(pcmPath);
            return true;
        }

        return false;
    }

    private async Task PlayCachedOggAsync(string path, CancellationToken token)
    {
        try
        {
            var data = await File.ReadAllBytesAsync(path, token);
            // The whole file is passed in at once, so the demuxer returns every complete packet in
            // one call.
            var demuxer = new OggDemuxer();
            var packets = demuxer.AddData(data);

            // Continuous playback: add all PCM to buffer then let it play out
            StartWaveOut(48000);
            var decoder = new OpusDecoder(48000, 1);
            // Scratch buffer of 48000 shorts, one second of mono audio at 48 kHz.
            var pcmBuffer = new short[48000]; // 1 second scratch
            var playbackStarted = false;

            foreach (var packet in packets)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    // Decode returns samples per channel; with one channel of 16-bit audio that is
                    // two bytes per sample, so 960 samples become 1920 bytes.
                    var samplesPerChannel = decoder.Decode(packet, 0, packet.Length, pcmBuffer, 0, pcmBuffer.Length, false);
                    if (samplesPerChannel > 0)
                    {
                        var pcmBytes = new byte[samplesPerChannel * 2];
                        Buffer.BlockCopy(pcmBuffer, 0, pcmBytes, 0, pcmBytes.Length);
                        await AddSamplesAsync(pcmBytes, pcmBytes.Length, token);

                        // Playback starts after the first packet that yields samples, not after
                        // the whole file is decoded.
                        if (!playbackStarted)
                        {
                            EnsureWaveOutPlaying();
                            playbackStarted = true;
                            _isPlaying = true;
                            FirePlaybackStarted();
                        }
                    }
                }
                catch (Exception) { }
            }

            // Wait for buffer to drain before stopping
            WaitForBufferDrainAndStop();
        }
        catch (OperationCanceledException) { throw; }
        catch (Exception) { CleanupPlayback(); }
    }

    /// <summary>
    /// Grows the buffer to the file size so a single AddSamples call holds the whole clip; it plays
    /// at the default 24 kHz.
    /// </summary>
    private void PlayCachedPcm(string path)
    {
        try
        {
            var pcmData = File.ReadAllBytes(path);
            StartWaveOut();
            // The default 30 second buffer at 24 kHz 16-bit mono is 1,440,000 bytes; a larger file
            // raises BufferLength to fit.
            if (_bufferedWaveProvider != null && _bufferedWaveProvider.BufferLength < pcmData.Length)
                _bufferedWaveProvider.BufferLength = pcmData.Length;
            _bufferedWaveProvider?.AddSamples(pcmData, 0, pcmData.Length);
            EnsureWaveOutPlaying();
            _isPlaying = true;
            FirePlaybackStarted();

            // Wait for PCM playback to finish
            WaitForBufferDrainAndStop();
        }
        catch (Exception) { CleanupPlayback(); }
    }

    /// <summary>
    /// Plays the cached file directly from its cache path, setting up the MediaPlayer on the
    /// dispatcher thread.
    /// </summary>
    private void PlayCachedAac(string path)
    {
        _dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                if (_mediaPlayer == null)
                {
                    _mediaPlayer = new MediaPlayer();
                    // MediaEnded is attached only when the player is created, so reusing the
                    // player does not add a second handler.
                    _mediaPlayer.MediaEnded += MediaPlayer_MediaEnded;
                }
                _mediaPlayer.Source = MediaSource.CreateFromUri(new Uri(path));
                _mediaPlayer.Play();
                _isPlaying = true;
                FirePlaybackStarted();
            }
            catch (Exception) { }
        });
    }

    /// <summary>
    /// Write failures are ignored, so a failed cache write does not affect playback.
    /// </summary>
    private void SaveToCache(string cacheKey, string extension, byte[] data)
    {
        try
        {
            var cachePath = Path.Combine(_cacheDirectory, $"{cacheKey}{extension}");
            File.WriteAllBytes(cachePath, data);
        }
        catch (Exception) { }
    }

    private async Task HandleAacResponse(HttpResponseMessage response, string cacheKey, CancellationToken token)
    {
        // AAC is read in full before playback, unlike the two streaming paths.
        var data = await response.Content.ReadAsByteArrayAsync(token);
        token.ThrowIfCancellationRequested();

        SaveToCache(cacheKey, ".aac", data);

        // A unique temp copy is played instead of the cache file.
        var tempPath = Path.Combine(Path.GetTempPath(), $"syviria_tts_{Guid.NewGuid()}.aac");
        await File.WriteAllBytesAsync(tempPath, data, token);

        _dispatcherQueue.TryEnqueue(() =>
        {
            try
            {
                if (_mediaPlayer == null)
                {
                    _mediaPlayer = new MediaPlayer();
                    _mediaPlayer.MediaEnded += MediaPlayer_MediaEnded;
                }
                _mediaPlayer.Source = MediaSource.CreateFromUri(new Uri(tempPath));
                _mediaPlayer.Play();
                _isPlaying = true;
                FirePlaybackStarted();
            }
            catch (Exception) { }
        });
    }

    /// <summary>
    /// Feeds each network chunk to the demuxer, which returns only the packets completed so far,
    /// while the raw bytes are also collected for the cache.
    /// </summary>
    private async Task HandleOggStreamingResponse(HttpResponseMessage response, string cacheKey, CancellationToken token)
    {
        var demuxer = new OggDemuxer();
        var decoder = new OpusDecoder(48000, 1);
        var pcmBuffer = new short[48000];
        var playbackStarted = false;

        using var responseStream = await response.Content.ReadAsStreamAsync(token);
        using var allDataStream = new MemoryStream();

        var readBuffer = new byte[4096];
        StartWaveOut(48000);

        while (true)
        {
            token.ThrowIfCancellationRequested();
            var bytesRead = await responseStream.ReadAsync(readBuffer, 0, readBuffer.Length, token);
            if (bytesRead == 0) break;

            allDataStream.Write(readBuffer, 0, bytesRead);

            // Copies exactly the bytes read, because readBuffer is reused by the next read.
            var chunk = new byte[bytesRead];
            Array.Copy(readBuffer, 0, chunk, 0, bytesRead);

            foreach (var packet in demuxer.AddData(chunk))
            {
                try
                {
                    var samplesPerChannel = decoder.Decode(packet, 0, packet.Length, pcmBuffer, 0, pcmBuffer.Length, false);
                    if (samplesPerChannel > 0)
                    {
                        var pcmBytes = new byte[samplesPerChannel * 2];
                        Buffer.BlockCopy(pcmBuffer, 0, pcmBytes, 0, pcmBytes.Length);
                        await AddSamplesAsync(pcmBytes, pcmBytes.Length, token);

                        if (!playbackStarted)
                        {
                            EnsureWaveOutPlaying();
                            playbackStarted = true;
                            _isPlaying = true;
                            FirePlaybackStarted();
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        // Reached only when the stream ends normally, since cancellation throws out of the loop
        // before the cache is written.
        SaveToCache(cacheKey, ".ogg", allDataStream.ToArray());
        WaitForBufferDrainAndStop();
    }

    /// <summary>
    /// Treats the body as headerless 16-bit mono PCM at the default 24 kHz and plays each chunk as
    /// it arrives.
    /// </summary>
    private async Task HandlePcmStreamingResponse(HttpResponseMessage response, string cacheKey, CancellationToken token)
    {
        var playbackStarted = false;

        using var responseStream = await response.Content.ReadAsStreamAsync(token);
        using var allDataStream = new MemoryStream();

        var readBuffer = new byte[4096];

        StartWaveOut();

        while (true)
        {
            token.ThrowIfCancellationRequested();
            var bytesRead = await responseStream.ReadAsync(readBuffer, 0, readBuffer.Length, token);
            if (bytesRead == 0)
                break;

            allDataStream.Write(readBuffer, 0, bytesRead);
            // AddSamples copies the bytes into the provider's buffer, so readBuffer can be reused
            // on the next read.
            await AddSamplesAsync(readBuffer, bytesRead, token);

            if (!playbackStarted)
            {
                EnsureWaveOutPlaying();
                playbackStarted = true;
                _isPlaying = true;
                FirePlaybackStarted();
            }
        }

        SaveToCache(cacheKey, ".pcm", allDataStream.ToArray());

        // Wait for PCM playback to finish
        WaitForBufferDrainAndStop();
    }

    /// <summary>
    /// ReadFully true makes the provider return silence when it runs dry, which keeps the output
    /// running through gaps between network chunks.
    /// </summary>
    private void StartWaveOut(int sampleRate = 24000)
    {
        _bufferedWaveProvider = new BufferedWaveProvider(new WaveFormat(sampleRate, 16, 1))
        {
            BufferDuration = TimeSpan.FromSeconds(30),
            ReadFully = true,
        };
        _waveOut = new WaveOutEvent();
        _waveOut.Init(_bufferedWaveProvider);
    }

    /// <summary>
    /// Applies backpressure: it adds only as many bytes as fit in the free space, and when the
    /// buffer is full it makes sure playback is draining and polls every 50 ms until the token is
    /// cancelled.
    /// </summary>
    private async Task AddSamplesAsync(byte[] data, int count, CancellationToken token)
    {
        var provider = _bufferedWaveProvider;
        if (provider == null) return;
        var offset = 0;
        while (offset < count)
        {
            // At 48 kHz the 30 second buffer holds 2,880,000 bytes; adding 4000 bytes with 1000
            // free adds 1000 now and waits to add the rest.
            var space = provider.BufferLength - provider.BufferedBytes;
            if (space <= 0)
            {
                EnsureWaveOutPlaying();
                await Task.Delay(50, token);
                continue;
            }
            var n = Math.Min(space, count - offset);
            provider.AddSamples(data, offset, n);
            offset += n;
        }
    }

    /// <summary>
    /// Calls Play only when the output is not already playing.
    /// </summary>
    private void EnsureWaveOutPlaying()
    {
        if (_waveOut != null && _waveOut.PlaybackState != PlaybackState.Playing)
            _waveOut.Play();
    }

    /// <summary>
    /// Does not block: clearing ReadFully lets the provider report the end of data once it is
    /// empty, so the output stops and raises PlaybackStopped, which disposes the device and fires
    /// the finished event.
    /// </summary>
    private void WaitForBufferDrainAndStop()
    {
        var waveOut = _waveOut;
        var bufferedProvider = _bufferedWaveProvider;
        // With no active output there is nothing to drain, so the finished event fires at once.
        if (waveOut == null || bufferedProvider == null)
        {
            FirePlaybackFinished();
            return;
        }

        // Switch to non-blocking reads so NAudio can raise PlaybackStopped
        // once all buffered audio has been consumed.
        bufferedProvider.ReadFully = false;
        waveOut.PlaybackStopped += (s, e) =>
        {
            _isPlaying = false;

            try
            {
                waveOut.Dispose();
            }
            catch
            {
                // ignored
            }

            // Clears the shared fields only if no newer StartWaveOut has replaced them since this
            // drain began.
            if (ReferenceEquals(_waveOut, waveOut))
            {
                _waveOut = null;
                _bufferedWaveProvider = null;
            }

            FirePlaybackFinished();
        };
    }

    /// <summary>
    /// Raised by the MediaPlayer at the end of an AAC clip, whether it was cached or just
    /// downloaded.
    /// </summary>
    private void MediaPlayer_MediaEnded(MediaPlayer sender, object args)
    {
        _isPlaying = false;
        FirePlaybackFinished();
    }

    /// <summary>
    /// Queued so that subscribers always run on the dispatcher thread, whichever thread played the
    /// audio.
    /// </summary>
    private void FirePlaybackStarted()
    {
        _dispatcherQueue.TryEnqueue(() => OnPlaybackStarted?.Invoke());
    }

    private void FirePlaybackFinished()
    {
        _dispatcherQueue.TryEnqueue(() => OnPlaybackFinished?.Invoke());
    }

    /// <summary>
    /// Swaps Arabic, English, Portuguese and Mandarin for the dialect chosen in preferences, and
    /// returns any other language unchanged.
    /// </summary>
    private static LanguageIdentifier ResolveDialect(LanguageIdentifier language)
    {
        var prefs = PreferencesManager.Shared;
        return language switch
        {
            LanguageIdentifier.Arabic => prefs.PreferredArabicTtsDialect,
            LanguageIdentifier.English => prefs.PreferredEnglishTtsDialect,
            LanguageIdentifier.Portuguese => prefs.PreferredPortugueseTtsDialect,
            LanguageIdentifier.Mandarin => prefs.PreferredMandarinTtsDialect,
            _ => language,
        };
    }

    /// <summary>
    /// Decodes the first X-Error value as base64 and parses it as a protobuf Envelope3; a missing
    /// header or any decode failure returns null.
    /// </summary>
    internal static Envelope3? TryParseErrorHeader(HttpResponseMessage response)
    {
        try
        {
            if (response.Headers.TryGetValues("X-Error", out var values))
            {
                foreach (var val in values)
                {
                    var data = Convert.FromBase64String(val);
                    return Envelope3.Parser.ParseFrom(data);
                }
            }
        }
        catch (Exception) { }
        return null;
    }

    /// <summary>
    /// A single shared client serves all requests from every instance.
    /// </summary>
    private static readonly HttpClient _httpClient = new()
    {
        Timeout = TimeSpan.FromMinutes(2),
    };
}
