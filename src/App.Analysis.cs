/*
 * Turns captured images and text into analysis requests for the streaming window. The OCR runners
 * wrap each engine's result in a Layout record, with the elapsed milliseconds and an empty-result
 * flag. The MD5 helpers key a bounded OCR text cache. ShowStreamingWindow records latency fields
 * and picks a source language through DetectSourceLanguageStatic before it calls
 * StreamingWindow.RequestAnalysis. The preset hotkey handler tries several sources in turn: the
 * onboarding guide subtitle, then a browser-bridge subtitle, then a screen capture of the selected
 * preset. It may pause media on the way, and the resume helpers later use the title and time saved
 * then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.UI.Xaml;
using RapidOcrNet;
using SkiaSharp;
using System.Diagnostics;
using System.Security.Cryptography;
using Messages;
using App.Messages;

namespace Syviria
{
    public partial class App : Application, Microsoft.UI.Xaml.Markup.IXamlMetadataProvider
    {
        /// <summary>
        /// Set on each ShowStreamingWindow call and read later by the OnServerOcrEmpty handler, so
        /// the handler acts on the activation method of the latest request, not the one in force
        /// when it subscribed.
        /// </summary>
        private ActivationMethod _lastStreamingActivationMethod;
        /// <summary>
        /// Holds the StreamingWindow instance that already has the OnServerOcrEmpty handler
        /// attached, so each window instance is subscribed once; a new instance is subscribed
        /// again.
        /// </summary>
        private StreamingWindow _serverOcrEmptyWindow;

        /// <summary>
        /// Runs the shared _rapidOcr engine on encoded image bytes and always returns a Layout,
        /// never throws. Orientation tags the engine, Name holds the trimmed text, Visible is true
        /// when no text was found, and Count holds the elapsed milliseconds.
        /// </summary>
        private Layout RunRapidOcr(byte[] imageBytes)
        {
            // Started before decoding, so Count includes decode time as well as detection.
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                using SKBitmap bitmap = SKBitmap.Decode(imageBytes);
                // SKBitmap.Decode returns null for bytes it cannot decode; this is reported like
                // an empty result, with Visible set and no Name.
                if (bitmap == null)
                {
                    return new Layout { Orientation = OcrModelType.RapidOcr, Visible = true, Count = (int)stopwatch.ElapsedMilliseconds };
                }

                OcrResult result = _rapidOcr.Detect(bitmap, RapidOcrOptions.Default);
                stopwatch.Stop();
                // A null result or null StrRes becomes an empty string, which makes Visible true
                // below.
                string text = result?.StrRes?.Trim() ?? "";
                return new Layout
                {
                    Orientation = OcrModelType.RapidOcr,
                    Name = text,
                    Visible = string.IsNullOrWhiteSpace(text),
                    Count = (int)stopwatch.ElapsedMilliseconds
                };
            }
            catch (Exception)
            {
                // Any exception from decoding or detection also yields an empty-result Layout,
                // with the time spent so far.
                stopwatch.Stop();
                return new Layout { Orientation = OcrModelType.RapidOcr, Visible = true, Count = (int)stopwatch.ElapsedMilliseconds };
            }
        }

        /// <summary>
        /// Same flow as RunRapidOcr but uses the _rapidOcrCjk engine and tags the result
        /// RapidOcrCjk, so callers can tell the two engines' results apart in one list.
        /// </summary>
        private Layout RunRapidOcrCjk(byte[] imageBytes)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                using SKBitmap bitmap = SKBitmap.Decode(imageBytes);
                if (bitmap == null)
                {
                    return new Layout { Orientation = OcrModelType.RapidOcrCjk, Visible = true, Count = (int)stopwatch.ElapsedMilliseconds };
                }

                // Only this engine call differs from RunRapidOcr; decoding, trimming and the
                // Visible and Count rules are the same.
                OcrResult result = _rapidOcrCjk.Detect(bitmap, RapidOcrOptions.Default);
                stopwatch.Stop();
                string text = result?.StrRes?.Trim() ?? "";
                return new Layout
                {
                    Orientation = OcrModelType.RapidOcrCjk,
                    Name = text,
                    Visible = string.IsNullOrWhiteSpace(text),
                    Count = (int)stopwatch.ElapsedMilliseconds
                };
            }
            catch (Exception)
            {
                stopwatch.Stop();
                return new Layout { Orientation = OcrModelType.RapidOcrCjk, Visible = true, Count = (int)stopwatch.ElapsedMilliseconds };
            }
        }

        /// <summary>
        /// Returns the MD5 digest as 32 lowercase hex characters; for example, three bytes give one
        /// 16-byte digest and so 32 characters. It returns null if hashing throws, and
        /// CacheOcrResult treats a null hash as "do not cache".
        /// </summary>
        private static string ComputeMd5Hash(byte[] data)
        {
            try
            {
                using MD5 md5 = MD5.Create();
                return Convert.ToHexString(md5.ComputeHash(data)).ToLowerInvariant();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores OCR text under an image hash in a bounded cache. _ocrHashOrder lists keys from
        /// oldest to newest, and both collections must always hold the same keys.
        /// </summary>
        private void CacheOcrResult(string hash, string text)
        {
            if (hash == null)
            {
                return;
            }

            // Evicts only when a new key would push the cache past OcrHashCacheMaxSize.
            // Overwriting a key already present never evicts. Example with max 3 and order
            // [a,b,c]: adding d removes a, giving [b,c,d].
            if (_ocrHashCache.Count >= OcrHashCacheMaxSize && !_ocrHashCache.ContainsKey(hash))
            {
                string oldest = _ocrHashOrder[0];
                _ocrHashOrder.RemoveAt(0);
                _ocrHashCache.Remove(oldest);
            }

            _ocrHashCache[hash] = text;
            // Remove then Add moves an existing key to the newest end, so a re-cached hash is the
            // last to be evicted; for a new key, Remove does nothing.
            _ocrHashOrder.Remove(hash);
            _ocrHashOrder.Add(hash);
        }

        private static void LogLocalOcrResults(string label, List<Layout> results)
        {
        }

        /// <summary>
        /// Re-runs a recorded analysis request on the UI dispatcher. Identifier becomes the text,
        /// Priority the activation method, Payload the image, Kind the source language and
        /// Signature the top image.
        /// </summary>
        public void ReplayAnalyzeRequest(ProtoRecord req)
        {
            _window.DispatcherQueue.TryEnqueue(async () =>
            {
                // Empty byte strings become null, so ShowStreamingWindow skips the image latency
                // fields just as it does for a request without images.
                byte[] imageData = req.Payload != null && !req.Payload.IsEmpty ? req.Payload.ToByteArray() : null;
                byte[] topImageData = req.Signature != null && !req.Signature.IsEmpty ? req.Signature.ToByteArray() : null;
                await ShowStreamingWindow(req.Identifier, req.Priority, imageData, req.Kind, null, null, null, topImageData, 0);
            });
        }

        /// <summary>
        /// Single entry point for showing analysis results. It creates the window lazily, attaches
        /// the empty-OCR handler once per window, shows an error when offline, fills in the source
        /// language, records client latency fields under a fresh request id, and then awaits
        /// RequestAnalysis.
        /// </summary>
        private async Task ShowStreamingWindow(string text, ActivationMethod activationMethod = ActivationMethod.Unknown, byte[] imageData = null, LanguageIdentifier sourceLanguage = LanguageIdentifier.Unknown, List<Layout> localOcrResults = null, string presetName = null, string ppBrowser = null, byte[] topImageData = null, int minimumDelayMs = 0)
        {
            if (_streamingWindow == null)
            {
                _streamingWindow = new StreamingWindow();
            }

            if (_serverOcrEmptyWindow != _streamingWindow)
            {
                _serverOcrEmptyWindow = _streamingWindow;
                // When the server finds no text, HandleNoTextDetected receives a region chosen in
                // this order: the selected preset's rectangle, for preset activations only; then
                // the last captured rectangle, if both its width and height exceed 1; then a 1×1
                // box at the cursor.
                _streamingWindow.OnServerOcrEmpty += () =>
                {
                    if (_selectedPreset != null && (_lastStreamingActivationMethod == ActivationMethod.AnalyzePreset || _lastStreamingActivationMethod == ActivationMethod.AnalyzePerfectPreset))
                    {
                        HandleNoTextDetected((int)_selectedPreset.RectX, (int)_selectedPreset.RectY, (int)_selectedPreset.RectWidth, (int)_selectedPreset.RectHeight);
                        return;
                    }

                    // Item3 and Item4 are passed as the third and fourth arguments (width and
                    // height); a rect of 1 or less in either dimension counts as no capture.
                    if (_lastCapturedRect.Item3 > 1 && _lastCapturedRect.Item4 > 1)
                    {
                        HandleNoTextDetected(_lastCapturedRect.Item1, _lastCapturedRect.Item2, _lastCapturedRect.Item3, _lastCapturedRect.Item4);
                        return;
                    }

                    GetCursorPos(out POINT cursor);
                    HandleNoTextDetected(cursor.X, cursor.Y, 1, 1);
                };
            }

            // Updated before the connectivity check, so even a request refused for being offline
            // changes what the empty-OCR handler sees.
            _lastStreamingActivationMethod = activationMethod;

            // The offline path returns before request-id creation and repeat tracking, so
            // _lastAnalyzedTextForRepeat is left unchanged by offline attempts.
            if (!NetworkStatus.Shared.IsConnected)
            {
                AppendAction(ActionType.InternetNotConnectedWindowShown, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
                string header = LocalizationManager.Shared.Loc(MessageKey.InternetNotConnectedHeader, "Internet Not Connected");
                string body = LocalizationManager.Shared.Loc(MessageKey.InternetNotConnectedBody, "## Please check your internet connection and try again.");
                _streamingWindow.ShowError(header, body);
                return;
            }

            // Detection runs only when the caller gave no language and there is text; image-only
            // requests with null or empty text keep Unknown.
            if (sourceLanguage == LanguageIdentifier.Unknown && !string.IsNullOrEmpty(text))
            {
                sourceLanguage = DetectSourceLanguageStatic(text);
            }

            if (minimumDelayMs > 0)
            {
                // Passed to the window only when positive; the guide-preset path uses this to add
                // a random 750–1100 ms delay.
                _streamingWindow.SetMinimumDelay(minimumDelayMs);
            }

            string requestId = Guid.NewGuid().ToString();
            // A request counts as a repeat only when the previous non-empty text is exactly equal.
            // The assignment after it runs on every online call, so null text clears the
            // comparison for the next call.
            bool isRepeat = !string.IsNullOrEmpty(_lastAnalyzedTextForRepeat) && text == _lastAnalyzedTextForRepeat;
            _lastAnalyzedTextForRepeat = text;
            BeginClientLatencyTracking(requestId, activationMethod);
            if (isRepeat)
            {
                // Repeats are marked through the IsFinal field of the latency record for this
                // request id.
                SetClientLatencyField(requestId, lat => lat.IsFinal = true);
            }

            if (localOcrResults != null && localOcrResults.Count > 0)
            {
                // RetryCount receives the slowest local OCR time, because each Layout's Count
                // holds that engine's elapsed milliseconds. Example: counts 40 and 95 give 95.
                int maxOcrMs = localOcrResults.Max(r => r.Count);
                SetClientLatencyField(requestId, lat => lat.RetryCount = maxOcrMs);
            }

            if (imageData != null)
            {
                // Main-image byte size and pixel dimensions go to BytesSent, PosX and PosY; the
                // top image below uses Sequence, ScrollDepth and ClickCount.
                ReadImageDimensions(imageData, out int imgW, out int imgH);
                SetClientLatencyField(requestId, lat =>
                {
                    lat.BytesSent = imageData.Length;
                    lat.PosX = imgW;
                    lat.PosY = imgH;
                });
            }

            if (topImageData != null)
            {
                ReadImageDimensions(topImageData, out int topW, out int topH);
                SetClientLatencyField(requestId, lat =>
                {
                    lat.Sequence = topImageData.Length;
                    lat.ScrollDepth = topW;
                    lat.ClickCount = topH;
                });
            }

            SetClientLatencyField(requestId, lat => lat.Rank = text.Length);
            // The false argument and the request id are passed with all other inputs unchanged;
            // latency fields set above refer to the same requestId.
            await _streamingWindow.RequestAnalysis(text, activationMethod, sourceLanguage, false, imageData, localOcrResults, presetName, ppBrowser, topImageData, requestId);
        }

        /// <summary>
        /// Picks a source language from the scripts found in the text and the user's per-script
        /// preferences. Later checks can override earlier ones, and the result passes through
        /// LanguageNormalization.AsSourceLanguage. With no hint at all it stays Unknown before
        /// normalization.
        /// </summary>
        internal static LanguageIdentifier DetectSourceLanguageStatic(string text)
        {
            LanguageIdentifier language = LanguageIdentifier.Unknown;
            PreferencesManager prefs = PreferencesManager.Shared;

            // Arabic-script text takes the user's preferred Arabic-script language, which may
            // itself be Unknown; in that case the script table below still runs.
            if (ContainsArabicCharacters(text))
            {
                language = prefs.PreferredArabicScriptLanguage;
            }

            if (language == LanguageIdentifier.Unknown)
            {
                // Scripts shared by several languages, tried in this order. The first pattern that
                // matches and has a preferred language other than Unknown wins. A matching script
                // with no preference is skipped, and a later pattern can still match.
                var scriptPreferences = new (string Pattern, LanguageIdentifier Language)[]
                {
                    ("[\\u0900-\\u097F\\uA8E0-\\uA8FF]", prefs.PreferredDevanagariScriptLanguage),
                    ("[\\u0400-\\u04FF\\u0500-\\u052F\\u2DE0-\\u2DFF\\uA640-\\uA69F]", prefs.PreferredCyrillicScriptLanguage),
                    ("[\\u0590-\\u05FF]", prefs.PreferredHebrewScriptLanguage),
                    ("[\\u0980-\\u09FF]", prefs.PreferredBengaliScriptLanguage),
                    ("[\\u1200-\\u137F\\u1380-\\u139F\\u2D80-\\u2DDF\\uAB01-\\uAB2F]", prefs.PreferredEthiopicScriptLanguage),
                    ("[\\u0C80-\\u0CFF]", prefs.PreferredKannadaScriptLanguage),
                    ("[\\u0A80-\\u0AFF]", prefs.PreferredGujaratiScriptLanguage),
                    ("[\\u1400-\\u167F]", prefs.PreferredCanadianAboriginalScriptLanguage),
                    ("[\\u10A0-\\u10FF\\u1C90-\\u1CBF]", prefs.PreferredGeorgianScriptLanguage),
                    ("[\\u1000-\\u109F\\uAA60-\\uAA7F\\uA9E0-\\uA9FF]", prefs.PreferredMyanmarScriptLanguage),
                    ("[\\u0B00-\\u0B7F]", prefs.PreferredOriyaScriptLanguage),
                    ("[\\u0F00-\\u0FFF]", prefs.PreferredTibetanScriptLanguage),
                    ("[\\u0A00-\\u0A7F]", prefs.PreferredGurmukhiScriptLanguage)
                };

                foreach (var (pattern, preferred) in scriptPreferences)
                {
                    if (preferred != LanguageIdentifier.Unknown && Regex.IsMatch(text, pattern))
                    {
                        language = preferred;
                        break;
                    }
                }
            }

            // Unconditional chain checked after the preferences: kana forces Japanese, and Thai,
            // Hangul, Khmer, Lao, Armenian, Tamil, Telugu, Sinhala and Malayalam ranges each force
            // their language. This overrides any preference chosen above, so text mixing Cyrillic
            // and kana ends as Japanese.
            if (Regex.IsMatch(text, "[\\u3040-\\u309F\\u30A0-\\u30FF\\u31F0-\\u31FF\\uFF65-\\uFF9F]"))
            {
                language = LanguageIdentifier.Japanese;
            }
            else if (Regex.IsMatch(text, "[\\u0E00-\\u0E7F]"))
            {
                language = LanguageIdentifier.Thai;
            }
            else if (Regex.IsMatch(text, "[\\uAC00-\\uD7AF\\u1100-\\u11FF]"))
            {
                language = LanguageIdentifier.Korean;
            }
            else if (Regex.IsMatch(text, "[\\u1780-\\u17FF]"))
            {
                language = LanguageIdentifier.Khmer;
            }
            else if (Regex.IsMatch(text, "[\\u0E80-\\u0EFF]"))
            {
                language = LanguageIdentifier.Lao;
            }
            else if (Regex.IsMatch(text, "[\\u0530-\\u058F]"))
            {
                language = LanguageIdentifier.Armenian;
            }
            else if (Regex.IsMatch(text, "[\\u0B80-\\u0BFF]"))
            {
                language = LanguageIdentifier.Tamil;
            }
            else if (Regex.IsMatch(text, "[\\u0C00-\\u0C7F]"))
            {
                language = LanguageIdentifier.Telugu;
            }
            else if (Regex.IsMatch(text, "[\\u0D80-\\u0DFF]"))
            {
                language = LanguageIdentifier.Sinhalese;
            }
            else if (Regex.IsMatch(text, "[\\u0D00-\\u0D7F]"))
            {
                language = LanguageIdentifier.Malayalam;
            }
            else
            {
                // Runs only when none of the fixed-script ranges matched. Config Tags are
                // substrings that mark Chinese text; a hit applies the preferred Chinese script
                // language even if a preference above already set a language.
                var chineseIndicators = ConfigManager.Shared.Config?.Tags;
                bool hasChineseIndicator = false;
                if (chineseIndicators != null)
                {
                    foreach (string indicator in chineseIndicators)
                    {
                        if (!string.IsNullOrEmpty(indicator) && text.Contains(indicator))
                        {
                            hasChineseIndicator = true;
                            break;
                        }
                    }
                }

                if (hasChineseIndicator)
                {
                    LanguageIdentifier preferredChinese = prefs.PreferredChineseScriptLanguage;
                    if (preferredChinese != LanguageIdentifier.Unknown)
                    {
                        language = preferredChinese;
                    }
                }

                if (language == LanguageIdentifier.Unknown)
                {
                    // Summaries are a second list of Chinese marker substrings, consulted only
                    // while the language is still Unknown; the first hit stops the search even if
                    // no Chinese preference is set.
                    var fallbackChineseIndicators = ConfigManager.Shared.Config?.Summaries;
                    if (fallbackChineseIndicators != null)
                    {
                        foreach (string indicator in fallbackChineseIndicators)
                        {
                            if (!string.IsNullOrEmpty(indicator) && text.Contains(indicator))
                            {
                                LanguageIdentifier preferredChinese = prefs.PreferredChineseScriptLanguage;
                                if (preferredChinese != LanguageIdentifier.Unknown)
                                {
                                    language = preferredChinese;
                                }
                                break;
                            }
                        }
                    }
                }

                if (language == LanguageIdentifier.Unknown)
                {
                    // Aliases are substrings that mark Japanese, tried only if no Chinese marker
                    // settled the language.
                    var japaneseIndicators = ConfigManager.Shared.Config?.Aliases;
                    if (japaneseIndicators != null)
                    {
                        foreach (string indicator in japaneseIndicators)
                        {
                            if (!string.IsNullOrEmpty(indicator) && text.Contains(indicator))
                            {
                                language = LanguageIdentifier.Japanese;
                                break;
                            }
                        }
                    }
                }

                if (language == LanguageIdentifier.Unknown)
                {
                    // Counts Han ideographs against all non-whitespace, non-punctuation UTF-16
                    // units. A character outside the BMP adds 2 to letterCount (one per surrogate)
                    // but at most 1 to hanCount through the second loop.
                    int hanCount = 0;
                    int letterCount = 0;
                    foreach (char ch in text)
                    {
                        if (!char.IsWhiteSpace(ch) && !char.IsPunctuation(ch))
                        {
                            letterCount++;
                            int code = ch;
                            if ((code >= 0x4E00 && code <= 0x9FFF) || (code >= 0x3400 && code <= 0x4DBF) || (code >= 0xF900 && code <= 0xFAFF))
                            {
                                hanCount++;
                            }
                        }
                    }

                    // Stops at Length - 1 so text[i + 1] stays in range; only well-formed
                    // surrogate pairs in the two supplementary Han ranges are counted.
                    for (int i = 0; i < text.Length - 1; i++)
                    {
                        if (char.IsHighSurrogate(text[i]) && char.IsLowSurrogate(text[i + 1]))
                        {
                            int codePoint = char.ConvertToUtf32(text[i], text[i + 1]);
                            if ((codePoint >= 0x20000 && codePoint <= 0x2A6DF) || (codePoint >= 0x2A700 && codePoint <= 0x2B73F))
                            {
                                hanCount++;
                            }
                        }
                    }

                    // Short, Han-heavy text is treated as ambiguous between Chinese and Japanese,
                    // and letterCount / 2 uses integer division. Example: "東京" gives han 2 and
                    // letters 2, and 2 > 1, so the ambiguous preference is used. With 3 Han among
                    // 5 letters, 3 > 2 also matches; with 2 Han among 5, 2 > 2 fails and nothing
                    // is set.
                    if (hanCount >= 1 && hanCount <= 5 && letterCount < 6 && hanCount > letterCount / 2)
                    {
                        LanguageIdentifier ambiguous = prefs.PreferredChineseJapaneseAmbiguousLanguage;
                        if (ambiguous != LanguageIdentifier.Unknown)
                        {
                            language = ambiguous;
                        }
                    }
                    else if (hanCount >= 6)
                    {
                        LanguageIdentifier preferredChinese = prefs.PreferredChineseScriptLanguage;
                        if (preferredChinese != LanguageIdentifier.Unknown)
                        {
                            language = preferredChinese;
                        }
                    }
                }
            }

            return LanguageNormalization.AsSourceLanguage(language);
        }

        /// <summary>
        /// Scans UTF-16 units for the main Arabic blocks and Arabic presentation forms; it returns
        /// on the first hit, and empty text gives false. Only BMP ranges can match here.
        /// </summary>
        internal static bool ContainsArabicCharacters(string text)
        {
            foreach (char ch in text)
            {
                int code = ch;
                if ((code >= 0x0600 && code <= 0x06FF)
                    || (code >= 0x0750 && code <= 0x077F)
                    || (code >= 0x08A0 && code <= 0x08FF)
                    || (code >= 0xFB50 && code <= 0xFDFF)
                    || (code >= 0xFE70 && code <= 0xFEFF))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes a full code point rather than a char, so the supplementary-plane ranges checked
        /// here can match. ZWNJ and ZWJ (0x200C, 0x200D) also count as true.
        /// </summary>
        internal static bool IsRtlCharacter(int v)
        {
            if (v == 0x200C || v == 0x200D) return true;
            if (v >= 0x0600 && v <= 0x06FF) return true;
            if (v >= 0x0750 && v <= 0x077F) return true;
            if (v >= 0x0870 && v <= 0x089F) return true;
            if (v >= 0x08A0 && v <= 0x08FF) return true;
            if (v >= 0xFB50 && v <= 0xFDFF) return true;
            if (v >= 0xFE70 && v <= 0xFEFF) return true;
            if (v >= 0x10EC0 && v <= 0x10EFF) return true;
            if (v >= 0x10E60 && v <= 0x10E7F) return true;
            if (v >= 0x0590 && v <= 0x05FF) return true;
            if (v >= 0xFB1D && v <= 0xFB4F) return true;
            if (v >= 0x0700 && v <= 0x074F) return true;
            if (v >= 0x0860 && v <= 0x086F) return true;
            if (v >= 0x0780 && v <= 0x07BF) return true;
            if (v >= 0x07C0 && v <= 0x07FF) return true;
            if (v >= 0x0800 && v <= 0x083F) return true;
            if (v >= 0x0840 && v <= 0x085F) return true;
            if (v >= 0x1E900 && v <= 0x1E95F) return true;
            return false;
        }

        internal static bool ContainsRtlCharacter(string text)
        {
            // Enumerates runes so that surrogate pairs are joined into one code point before
            // IsRtlCharacter sees them; a char-by-char loop would never reach the ranges above
            // 0xFFFF.
            foreach (var rune in text.EnumerateRunes())
            {
                if (IsRtlCharacter(rune.Value))
                {
                    return true;
                }
            }
            return false;
        }

        private async Task PauseMediaAndTrackAsync()
        {
            // VK_MEDIA_PLAY_PAUSE, key down then key up (extended key)
            keybd_event(0xB3, 0, 1u, UIntPtr.Zero);
            // After sending the key, records which media was playing so ShouldResumeMediaAsync can
            // later match it.
            keybd_event(0xB3, 0, 3u, UIntPtr.Zero);
            await TrackMediaForResumeAsync();
        }

        /// <summary>
        /// Records the current media title, which may be null, and the UTC time. Callers run this
        /// even when nothing is playing, so a later resume check has a time to measure against.
        /// </summary>
        private async Task TrackMediaForResumeAsync()
        {
            _pausedMediaIdentifier = await GetCurrentMediaTitleAsync();
            _mediaPausedAt = DateTime.UtcNow;
        }

        /// <summary>
        /// Allows a resume only within 5 minutes of the recorded pause. A null title allows a
        /// resume without comparison. Otherwise the title playing now must equal the recorded one,
        /// so a null current title refuses.
        /// </summary>
        private async Task<bool> ShouldResumeMediaAsync()
        {
            // No recorded time (HasValue false) also refuses; HandlePresetHotkeyAsync clears both
            // fields at the start of each capture path.
            if (!_mediaPausedAt.HasValue || (DateTime.UtcNow - _mediaPausedAt.Value).TotalMinutes > 5d)
            {
                return false;
            }

            if (_pausedMediaIdentifier == null)
            {
                return true;
            }

            string current = await GetCurrentMediaTitleAsync();
            return current != null && current == _pausedMediaIdentifier;
        }

        /// <summary>
        /// Logs an onboarding action only when the guide names a tip that blocks video resume, the
        /// guide is on its presets step, and the video is not playing.
        /// </summary>
        private void ReportTipBlockedVideoResume()
        {
            string tipName = _guideWindow?.PresetTipBlocksVideoResume;
            if (tipName == null)
            {
                return;
            }

            if (!_guideWindow.IsInPresetsStep || _guideWindow.IsVideoPlaying)
            {
                return;
            }

            AppendAction(ActionType.OnboardingPresetTipBlockedVideoResume, 0L, tipName, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
        }

        /// <summary>
        /// Handles the preset hotkey by trying several sources in priority order: a guide subtitle,
        /// then a browser-bridge subtitle, then the selected preset's screen capture. It can return
        /// early to show guide, "no preset" or display-mismatch messages. The
        /// _isPresetAnalysisInProgress flag drops presses that arrive while one is being handled.
        /// </summary>
        private async Task HandlePresetHotkeyAsync()
        {
            DebugLog.Log($"[PresetHotkey] HandlePresetHotkeyAsync called. streamingWindow={(_streamingWindow != null ? "exists" : "null")} isHidden={_streamingWindow?.IsWindowHidden} isPresetAnalysisInProgress={_isPresetAnalysisInProgress}");
            AppendAction(ActionType.AnalyzePresetHotkey, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);

            // Before onboarding is finished, the hotkey only works while this app is in the
            // foreground; otherwise the user is pointed back to the guide.
            if (!PreferencesManager.Shared.HasCompletedOnboarding && !IsSyviriaForeground())
            {
                _window.DispatcherQueue.TryEnqueue(() => ShowCompleteGuideMessage());
                return;
            }

            if (ShouldGuideInterceptHotkeys())
            {
                int step = _guideWindow.CurrentGuideStep;
                // During guide steps 1 and 2 and while a preset is being created, this shortcut is
                // reported as the wrong one, named "period", and nothing is analyzed.
                if (step == 1 || step == 2 || _guideWindow.IsInPresetCreationPhase)
                {
                    ReportTipBlockedVideoResume();
                    _guideWindow.NotifyWrongShortcut("period");
                    return;
                }
            }

            NotificationCenter.PostNotification("PresetShortcutPressed");
            bool isGuideInPresets = _guideWindow != null && _guideWindow.IsInPresetsStep;
            DebugLog.Log($"[PresetHotkey] After PresetShortcutPressed: isGuideInPresets={isGuideInPresets} streamingWindowHidden={_streamingWindow?.IsWindowHidden}");

            // A visible streaming window blocks a new analysis; the press is dropped after the
            // optional tip report.
            if (_streamingWindow != null && !_streamingWindow.IsWindowHidden)
            {
                DebugLog.Log("[PresetHotkey] BAILING — streaming window still visible");
                ReportTipBlockedVideoResume();
                return;
            }

            if (_isPresetAnalysisInProgress)
            {
                return;
            }

            // The flag is cleared in the finally block on every exit. Paths that only enqueue work
            // on the dispatcher clear it before that work runs.
            _isPresetAnalysisInProgress = true;
            try
            {
                if (!PreferencesManager.Shared.HasCompletedOnboarding)
                {
                    // Before onboarding is finished, analysis proceeds only at guide step 3; at
                    // other steps the guide message is shown again.
                    if (_guideWindow == null || _guideWindow.CurrentGuideStep != 3)
                    {
                        _window.DispatcherQueue.TryEnqueue(() => ShowCompleteGuideMessage());
                        return;
                    }
                }

                if (isGuideInPresets && _guideWindow != null)
                {
                    string subtitle = _guideWindow.CurrentSubtitle;
                    LanguageIdentifier sourceLanguage = _guideWindow.SelectedLanguage;
                    if (!string.IsNullOrEmpty(subtitle))
                    {
                        _window.DispatcherQueue.TryEnqueue(async () =>
                        {
                            // The guide's subtitle and chosen language are analyzed directly with
                            // a random delay. Random.Next has an exclusive upper bound, so the
                            // delay is 750 to 1100 ms.
                            await ShowStreamingWindow(subtitle, ActivationMethod.AnalyzePreset, null, sourceLanguage, null, null, null, null, Random.Shared.Next(750, 1101));
                        });
                        return;
                    }
                }

                // Cleared so a resume check cannot act on a pause from an earlier hotkey press;
                // the paths below set these fields again only if they pause or track media.
                _pausedMediaIdentifier = null;
                _mediaPausedAt = null;

                string browserKey = null;
                try
                {
                    nint foregroundWindow = GetForegroundWindow();
                    if (foregroundWindow != IntPtr.Zero)
                    {
                        GetWindowThreadProcessId(foregroundWindow, out uint processId);
                        if (processId != 0u)
                        {
                            Process foregroundProcess = Process.GetProcessById((int)processId);
                            uint ownProcessId = (uint)Process.GetCurrentProcess().Id;
                            // When this app itself is in front, the last other foreground process
                            // is used instead, so pressing the hotkey while a window of this app
                            // has focus still targets the browser behind it. Any failure in this
                            // lookup leaves browserKey null.
                            if (processId != ownProcessId)
                            {
                                browserKey = BrowserBridge.BrowserKeyFromProcessName(foregroundProcess.ProcessName);
                            }
                            else if (!string.IsNullOrEmpty(_lastNonSyviriaForegroundProcess))
                            {
                                browserKey = BrowserBridge.BrowserKeyFromProcessName(_lastNonSyviriaForegroundProcess);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                var bridgeSubtitle = BrowserBridge.Shared.GetBestSubtitleWithPresetName(browserKey);
                // A bridge subtitle is kept only if it describes the page in front; otherwise the
                // code falls through to preset capture.
                if (bridgeSubtitle.HasValue && !SubtitleDescribesTheForegroundPage(browserKey))
                {
                    bridgeSubtitle = null;
                }

                bool bypassPerfectPreset = false;
                // Item2 is the bridge's preset name and Item3 the value passed as ppBrowser. The
                // selected preset can opt out of the bridge result by listing that name in
                // BypassPpNames, or when its DisplayConfig.Numbers contains the Limit of the front
                // browser's perfect preset.
                if (bridgeSubtitle.HasValue && _selectedPreset != null)
                {
                    if (!string.IsNullOrEmpty(bridgeSubtitle.Value.Item2) && _selectedPreset.BypassPpNames != null && _selectedPreset.BypassPpNames.Contains(bridgeSubtitle.Value.Item2))
                    {
                        bypassPerfectPreset = true;
                    }

                    if (!bypassPerfectPreset && _selectedPreset.DisplayConfig != null)
                    {
                        QueryRequest2 frontmostPerfectPreset = CheckFrontmostBrowserForPerfectPreset();
                        if (frontmostPerfectPreset != null && _selectedPreset.DisplayConfig.Numbers.Contains(frontmostPerfectPreset.Limit))
                        {
                            bypassPerfectPreset = true;
                        }
                    }
                }

                if (bridgeSubtitle.HasValue && !bypassPerfectPreset)
                {
                    var result = bridgeSubtitle.Value;
                    AppendAction(ActionType.BrowserBridgeSubtitleUsed, 0L, result.Item3, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
                    // Perfect-preset pausing follows the global preference, not the preset's
                    // EnableAutomaticPausing. When nothing is playing, media is still tracked so a
                    // later resume check has a time to go by.
                    if (!isGuideInPresets && PreferencesManager.Shared.EnablePerfectPresetsPausePlay)
                    {
                        if (await IsMediaPlayingAsync())
                        {
                            await PauseMediaAndTrackAsync();
                        }
                        else
                        {
                            await TrackMediaForResumeAsync();
                        }
                    }

                    _window.DispatcherQueue.TryEnqueue(async () =>
                    {
                        await ShowStreamingWindow(result.Item1, ActivationMethod.AnalyzePerfectPreset, null, LanguageIdentifier.Unknown, null, result.Item2, result.Item3, null, 0);
                    });
                    return;
                }

                // The preset reserved for onboarding is never used for hotkey analysis; if it is
                // selected, it is dropped here and a replacement is chosen.
                if (_onboardingPresetIdToIgnore.HasValue && _selectedPreset?.Id == _onboardingPresetIdToIgnore.Value)
                {
                    _selectedPreset = null;
                }

                if (_selectedPreset == null)
                {
                    // Prefers the most recently selected preset, skipping the ignored onboarding
                    // one; if none has a LastSelectedAt, it takes the first other preset in list
                    // order.
                    _selectedPreset = _presets
                        .Where(p => p.LastSelectedAt.HasValue && p.Id != _onboardingPresetIdToIgnore)
                        .OrderByDescending(p => p.LastSelectedAt)
                        .FirstOrDefault()
                        ?? _presets.FirstOrDefault(p => p.Id != _onboardingPresetIdToIgnore);

                    if (_selectedPreset == null)
                    {
                        _window.DispatcherQueue.TryEnqueue(() =>
                        {
                            if (_streamingWindow == null)
                            {
                                _streamingWindow = new StreamingWindow();
                            }

                            string header = LocalizationManager.Shared.Loc(MessageKey.NoPresetSelectedHeader, "No Preset Selected");
                            string body = LocalizationManager.Shared.Loc(MessageKey.NoPresetSelectedBody, "## Press the button below to create a new preset.");
                            string buttonText = LocalizationManager.Shared.Loc(MessageKey.CreatePresetButtonText, "Create Preset");
                            _streamingWindow.ShowMessage(header, body, buttonText, () => ShowCreatePresetDialog(false, null, null));
                        });
                        return;
                    }
                }

                // Refreshed on each press and compared with the display setup saved with the
                // preset; a preset with no saved DisplayConfig skips the comparison.
                _currentDisplayConfig = GetScreenSetup();
                if (_selectedPreset.DisplayConfig != null && !IsMatchingDisplayConfig(_selectedPreset.DisplayConfig, _currentDisplayConfig))
                {
                    AppendAction(ActionType.DisplayConfigMismatchShown, 0L, null, null, LanguageIdentifier.Unknown, null, null, ActivationMethod.Unknown, null, null);
                    _window.DispatcherQueue.TryEnqueue(() =>
                    {
                        if (_streamingWindow == null)
                        {
                            _streamingWindow = new StreamingWindow();
                        }

                        string header = LocalizationManager.Shared.Loc(MessageKey.PresetDisplayMismatchHeader, "This Preset was created with a different display setup.");
                        string body = LocalizationManager.Shared.Loc(MessageKey.PresetDisplayMismatchBody, "## Press the button below to create a new preset.");
                        string buttonText = LocalizationManager.Shared.Loc(MessageKey.CreatePresetButtonText, "Create Preset");
                        _streamingWindow.ShowMessage(header, body, buttonText, () => ShowCreatePresetDialog(false, null, null));
                    });
                    return;
                }

                try
                {
                    // Local-time stamp in yyyyMMdd_HHmmss form, passed to the capture helpers
                    // together with the temp folder.
                    string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    string tempPath = Path.GetTempPath();
                    string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    string selectorPath = Path.Combine(baseDirectory, "selector", "Selector.exe");
                    // Without the selector executable beside the app, the press ends silently
                    // after the finally clears the flag.
                    if (!File.Exists(selectorPath))
                    {
                        return;
                    }

                    if (!isGuideInPresets && _selectedPreset.EnableAutomaticPausing)
                    {
                        if (await IsMediaPlayingAsync())
                        {
                            await PauseMediaAndTrackAsync();
                            // Leaves 100 ms between the media key and the screen capture that
                            // follows.
                            await Task.Delay(100);
                        }
                        else
                        {
                            await TrackMediaForResumeAsync();
                        }
                    }

                    // Presets with a second rectangle use the dual-capture path; all others use
                    // the single-rect capture.
                    if (_selectedPreset.HasSecondRect)
                    {
                        await CaptureDualRectPresetAsync(selectorPath, tempPath, timestamp);
                        return;
                    }

                    await CaptureSingleRectPresetAsync(selectorPath, tempPath, timestamp);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                _isPresetAnalysisInProgress = false;
            }
        }
    }
}
